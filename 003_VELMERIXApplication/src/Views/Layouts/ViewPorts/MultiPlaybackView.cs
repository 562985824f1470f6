/*
 * A templated control whose static constructor makes its own type the key for its default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class MultiPlaybackView : Control
    {
        static MultiPlaybackView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiPlaybackView), new FrameworkPropertyMetadata(typeof(MultiPlaybackView)));
        }
    }
}
