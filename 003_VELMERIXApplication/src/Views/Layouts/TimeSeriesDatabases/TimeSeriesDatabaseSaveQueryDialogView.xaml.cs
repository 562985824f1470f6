/*
 * Code-behind for the save-query dialog that TimeSeriesDatabaseSaveQueryDialogViewModel creates as
 * its default view; the constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    /// <summary>
    /// Interaction logic for TimeSeriesDatabaseSaveQueryDialogView.xaml
    /// </summary>
    public partial class TimeSeriesDatabaseSaveQueryDialogView : UserControl
    {
        public TimeSeriesDatabaseSaveQueryDialogView()
        {
            InitializeComponent();
        }
    }
}
