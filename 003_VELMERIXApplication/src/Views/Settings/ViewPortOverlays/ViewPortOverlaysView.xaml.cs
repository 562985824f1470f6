/*
 * Code-behind whose constructor only loads the control's markup.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.ViewPortOverlays
{
    public partial class ViewPortOverlaysView : UserControl
    {
        public ViewPortOverlaysView()
        {
            InitializeComponent();
        }
    }
}
