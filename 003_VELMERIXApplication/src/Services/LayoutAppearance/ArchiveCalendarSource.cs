/*
 * Whether the archive calendar uses the selected channel or the layout.
 */
namespace VELMERIX.Application.Services.LayoutAppearance {
    public enum ArchiveCalendarSource {
		SelectedChannel,
		Layout
    }
}
