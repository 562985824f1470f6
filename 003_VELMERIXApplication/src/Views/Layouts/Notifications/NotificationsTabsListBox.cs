/*
 * A ListBox for notification tabs that adds bindable DropAdornerBrush and MoveCommand properties,
 * looks up its default style by its own type, and wraps each item in a
 * NotificationsTabsListBoxItem container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    internal class NotificationsTabsListBox : ListBox
    {
        static NotificationsTabsListBox()
        {
            DropAdornerBrushProperty = DependencyProperty.Register("DropAdornerBrush", typeof(Brush), typeof(NotificationsTabsListBox));
            MoveCommandProperty = DependencyProperty.Register("MoveCommand", typeof(ICommand), typeof(NotificationsTabsListBox));
            // Overriding the style key makes WPF apply the theme style keyed to this type instead
            // of the plain ListBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationsTabsListBox), new FrameworkPropertyMetadata(typeof(NotificationsTabsListBox)));
        }

        public static readonly DependencyProperty DropAdornerBrushProperty;

        public Brush DropAdornerBrush
        {
            get => (Brush)GetValue(DropAdornerBrushProperty);
            set => SetValue(DropAdornerBrushProperty, value);
        }

        public static readonly DependencyProperty MoveCommandProperty;

        public ICommand MoveCommand
        {
            get => (ICommand)GetValue(MoveCommandProperty);
            set => SetValue(MoveCommandProperty, value);
        }

        /// <summary>
        /// Each container the items generator creates for this list is a
        /// NotificationsTabsListBoxItem rather than a plain ListBoxItem.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new NotificationsTabsListBoxItem();
        }
    }
}
