/*
 * Code-behind for the video wall screen view; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
    /// <summary>
    /// Interaction logic for VideoWallScreenView.xaml
    /// </summary>
    public partial class VideoWallScreenView : UserControl
    {
        public VideoWallScreenView()
        {
            InitializeComponent();
        }
    }
}
