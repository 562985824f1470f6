/*
 * Code-behind for the panel that saves and loads queries; the constructor only loads the
 * XAML-defined layout and adds no logic.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    /// <summary>
    /// Interaction logic for TimeSeriesDatabaseSaveLoadView.xaml
    /// </summary>
    public partial class TimeSeriesDatabaseSaveLoadView : UserControl
    {
        public TimeSeriesDatabaseSaveLoadView()
        {
            InitializeComponent();
        }
    }
}
