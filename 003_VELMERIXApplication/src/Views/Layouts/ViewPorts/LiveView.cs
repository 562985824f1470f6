/*
 * A templated control whose static constructor sets its default style key to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class LiveView : Control
    {
        static LiveView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LiveView), new FrameworkPropertyMetadata(typeof(LiveView)));
        }
    }
}
