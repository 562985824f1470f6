/*
 * A popup that keeps the plain Popup default style and closes as soon as the left mouse button is
 * pressed inside it, after the base handler has run.
 */
namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public class NotificationPopup : Popup
    {
        static NotificationPopup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationPopup), new FrameworkPropertyMetadata(typeof(Popup)));
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            IsOpen = false;
        }
    }
}
