/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Connections
{
    public partial class AddEditServerView : UserControl
    {
        public AddEditServerView()
        {
            InitializeComponent();
        }
    }
}
