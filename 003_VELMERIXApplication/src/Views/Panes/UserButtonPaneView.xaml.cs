/*
 * Code-behind for the user button pane view that only loads its XAML and adds no behavior of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
    /// <summary>
    /// Interaction logic for UserButtonPaneView.xaml
    /// </summary>
    public partial class UserButtonPaneView : UserControl
    {
        public UserButtonPaneView()
        {
            InitializeComponent();
        }
    }
}
