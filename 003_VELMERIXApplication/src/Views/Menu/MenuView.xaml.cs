using System.Windows.Controls;

namespace VELMERIX.Application.Views.Menu
{
    /// <summary>
    /// Логика взаимодействия для MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        /// <summary>
        /// Loads the markup compiled from MenuView.xaml.
        /// </summary>
        public MenuView()
        {
            InitializeComponent();
        }
    }
}
