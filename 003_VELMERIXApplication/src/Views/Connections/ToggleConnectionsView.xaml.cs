/*
 * Code-behind for the toggle-connections control, which only loads its markup.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Connections
{
    public partial class ToggleConnectionsView : UserControl
    {
        public ToggleConnectionsView()
        {
            InitializeComponent();
        }
    }
}
