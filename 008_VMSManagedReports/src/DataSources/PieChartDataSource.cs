/*
 * Adds nothing to SeriesDataSource, and the template creates one as its default pie source.
 */
using VMSManagedReports.Chart_Settings;

namespace VMSManagedReports.DataSources
{
    public class PieChartDataSource : SeriesDataSource
    {
    }
}
