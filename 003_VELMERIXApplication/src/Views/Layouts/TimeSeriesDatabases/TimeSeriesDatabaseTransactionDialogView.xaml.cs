/*
 * Code-behind for the time-series database transaction dialog; the constructor only loads the
 * layout and controls defined in its XAML.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    /// <summary>
    /// Interaction logic for TimeSeriesDatabaseTransactionDialogView.xaml
    /// </summary>
    public partial class TimeSeriesDatabaseTransactionDialogView : UserControl
    {
        public TimeSeriesDatabaseTransactionDialogView()
        {
            InitializeComponent();
        }
    }
}
