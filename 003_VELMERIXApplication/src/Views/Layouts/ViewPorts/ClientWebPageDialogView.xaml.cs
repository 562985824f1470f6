/*
 * Code-behind for a XAML user control, whose constructor only loads its markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public partial class ClientWebPageDialogView : UserControl
    {
        public ClientWebPageDialogView()
        {
            InitializeComponent();
        }
    }
}
