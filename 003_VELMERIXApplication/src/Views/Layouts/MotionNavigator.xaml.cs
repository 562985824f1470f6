using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts {
    /// <summary>
    /// Interaction logic for MotionNavigator.xaml
    /// </summary>
    public partial class MotionNavigator : UserControl {
        /// <summary>
        /// The markup holds only an empty grid, so this view draws nothing.
        /// </summary>
        public MotionNavigator() {
            InitializeComponent();
        }
    }
}
