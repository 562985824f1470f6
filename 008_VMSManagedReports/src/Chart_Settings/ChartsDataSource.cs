using System.Collections.ObjectModel;

namespace VMSManagedReports.Chart_Settings
{
    /// <summary>
    /// Several series shown on one chart.
    /// </summary>
    public class ChartsDataSource
    {
        public ChartsDataSource()
        {
            Series = new ObservableCollection<SeriesDataSource>();
        }

        public ObservableCollection<SeriesDataSource> Series { get; set; }
    }
}
