/*
 * Code-behind for the layouts pane, whose constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;
using VELMERIX.Application.Views.Controls;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// Interaction logic for LayoutsPaneView.xaml
    /// </summary>
    public partial class LayoutsPaneView : UserControl
    {
        public LayoutsPaneView()
        {
            InitializeComponent();
        }
    }
}
