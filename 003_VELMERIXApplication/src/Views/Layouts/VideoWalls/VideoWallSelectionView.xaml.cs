/*
 * Code-behind for the video wall selection view; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
    /// <summary>
    /// Interaction logic for VideoWallSelectionView.xaml
    /// </summary>
    public partial class VideoWallSelectionView : UserControl
    {
        public VideoWallSelectionView()
        {
            InitializeComponent();
        }
    }
}
