/*
 * A templated control whose static constructor sets its default style key to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class EmptyView : Control
    {
        static EmptyView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EmptyView), new FrameworkPropertyMetadata(typeof(EmptyView)));
        }
    }
}
