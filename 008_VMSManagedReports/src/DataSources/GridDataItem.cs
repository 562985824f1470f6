/*
 * A chart point plus the series name shown in the grid's Group column.
 */
using VMSManagedReports.Chart_Settings;

namespace VMSManagedReports.DataSources
{
    public class GridDataItem : ChartItem
    {
        public object Group { get; set; }
    }
}
