using System.Windows.Controls;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// Interaction logic for PortablePlayerView.xaml
    /// </summary>
    public partial class PortablePlayerView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; the view has no logic of its own.
        /// </summary>
        public PortablePlayerView()
        {
            InitializeComponent();
        }
    }
}
