using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class TracklessPlaybackView : Control
    {
        static TracklessPlaybackView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TracklessPlaybackView), new FrameworkPropertyMetadata(typeof(TracklessPlaybackView)));
        }
    }
}
