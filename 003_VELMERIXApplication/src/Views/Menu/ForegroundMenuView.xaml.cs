/*
 * Code-behind for the foreground menu view; it only loads the view's XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Menu
{
    /// <summary>
    /// Логика взаимодействия для ForegroundMenuView.xaml
    /// </summary>
    public partial class ForegroundMenuView : UserControl
    {
        public ForegroundMenuView()
        {
            InitializeComponent();
        }
    }
}
