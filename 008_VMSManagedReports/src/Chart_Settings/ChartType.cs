/*
 * The four ways chart data can be shown: bars, lines, pie, table.
 */
namespace VMSManagedReports.Chart_Settings
{
    public enum ChartType
    {
        Bars,
        Lines,
        Pie,
        Table
    }
}
