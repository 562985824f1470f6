/*
 * Code-behind for the playback channels pane, whose constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// Interaction logic for PlaybackChannelsPaneView.xaml
    /// </summary>
    public partial class PlaybackChannelsPaneView : UserControl
    {
        public PlaybackChannelsPaneView()
        {
            InitializeComponent();
        }
    }
}
