/*
 * Names the place where a time interval is selected; Unknown, as the first member, is the default
 * value 0.
 */
namespace VELMERIX.Application.Services.LayoutAppearance {
    public enum TimeIntervalSelectionUsageLocation {
		Unknown,
		BookmarksSearchByTime,
		BookmarksSearchByCreationTime,
		SmartSearch,
		VcaSearch,
		DataSourcesSearch,
		AccessControl,
		ChartsReports,
		HeatmapReports,
		ExternalService,
		Sequence
    }
}
