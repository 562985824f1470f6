/*
 * A subclass of ChartsDataSource that declares no members of its own.
 */
using VMSManagedReports.Chart_Settings;

namespace VMSManagedReports.DataSources
{
    public class XY2DChartDataSource : ChartsDataSource
    {
    }
}
