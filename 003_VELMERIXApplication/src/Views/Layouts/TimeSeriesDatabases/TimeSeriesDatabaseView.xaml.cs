/*
 * Code-behind for the main time-series database view; its constructor only loads the XAML-defined
 * layout and adds no further logic.
 */
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    /// <summary>
    /// Interaction logic for TimeSeriesDatabaseView.xaml
    /// </summary>
    public partial class TimeSeriesDatabaseView : UserControl
    {
        public TimeSeriesDatabaseView()
        {
            InitializeComponent();
        }
    }
}
