/*
 * A templated WPF control for one notification row that exposes four styling inputs as dependency
 * properties: two brushes, black by default, and two flags, false by default. It draws nothing
 * itself. Its appearance comes from the default style keyed by its own type, which the static
 * constructor selects.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationView : Control
    {
        public static DependencyProperty AdditionalTextBrushProperty;
        public static DependencyProperty StateBrushProperty;
        public static DependencyProperty IsHighlightedProperty;
        public static DependencyProperty IsFadedProperty;

        /// <summary>
        /// Each property is registered once per type here. The style-key override makes WPF look up
        /// the theme style registered for NotificationView rather than the base Control's.
        /// </summary>
        static NotificationView()
        {
            AdditionalTextBrushProperty = DependencyProperty.Register(nameof(AdditionalTextBrush), typeof(Brush), typeof(NotificationView), new PropertyMetadata(Brushes.Black));
            StateBrushProperty = DependencyProperty.Register(nameof(StateBrush), typeof(Brush), typeof(NotificationView), new PropertyMetadata(Brushes.Black));
            IsHighlightedProperty = DependencyProperty.Register(nameof(IsHighlighted), typeof(bool), typeof(NotificationView), new PropertyMetadata(false));
            IsFadedProperty = DependencyProperty.Register(nameof(IsFaded), typeof(bool), typeof(NotificationView), new PropertyMetadata(false));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationView), new FrameworkPropertyMetadata(typeof(NotificationView)));
        }

        public Brush AdditionalTextBrush
        {
            get { return (Brush)GetValue(AdditionalTextBrushProperty); }
            set { SetValue(AdditionalTextBrushProperty, value); }
        }

        public Brush StateBrush
        {
            get { return (Brush)GetValue(StateBrushProperty); }
            set { SetValue(StateBrushProperty, value); }
        }

        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetValue(IsHighlightedProperty, value); }
        }

        public bool IsFaded
        {
            get { return (bool)GetValue(IsFadedProperty); }
            set { SetValue(IsFadedProperty, value); }
        }
    }
}
