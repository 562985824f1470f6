/*
 * A templated control whose static constructor makes its own type the key for its default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class InstantPlaybackView : Control
    {
        static InstantPlaybackView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(InstantPlaybackView), new FrameworkPropertyMetadata(typeof(InstantPlaybackView)));
        }
    }
}
