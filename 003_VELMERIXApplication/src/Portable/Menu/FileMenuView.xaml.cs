/*
 * Code-behind for the file menu view, which loads its XAML layout.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Portable.Menu
{
    public partial class FileMenuView : UserControl
    {
        public FileMenuView()
        {
            InitializeComponent();
        }
    }
}
