/*
 * Code-behind for the connections list control, which only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Connections
{
    /// <summary>
    /// Interaction logic for ConnectionsListView.xaml
    /// </summary>
    public partial class ConnectionsListView : UserControl
    {
        public ConnectionsListView()
        {
            InitializeComponent();
        }
    }
}
