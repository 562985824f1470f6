using System.Windows.Controls;

namespace VELMERIX.Application.Views.Menu
{
    /// <summary>
    /// Логика взаимодействия для TimelineTestView.xaml
    /// </summary>
    public partial class TimelineTestView : UserControl
    {
        /// <summary>
        /// The code-behind only loads the XAML and holds no logic.
        /// </summary>
        public TimelineTestView()
        {
            InitializeComponent();
        }
    }
}
