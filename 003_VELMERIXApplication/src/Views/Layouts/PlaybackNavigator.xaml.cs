using System.Windows.Controls;


namespace VELMERIX.Application.Views.Layouts
{
    /// <summary>
    /// Interaction logic for PlaybackNavigator.xaml
    /// </summary>
    public partial class PlaybackNavigator : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined pause and play buttons.
        /// </summary>
        public PlaybackNavigator()
        {
            InitializeComponent();
        }
    }
}
