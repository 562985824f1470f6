using System.Collections.ObjectModel;

namespace VMSManagedReports.Chart_Settings
{
    /// <summary>
    /// One named series of chart items.
    /// </summary>
    public class SeriesDataSource
    {
        public SeriesDataSource()
        {
            Items = new ObservableCollection<ChartItem>();
        }

        public string SeriesName { get; set; }

        public ObservableCollection<ChartItem> Items { get; set; }
    }
}
