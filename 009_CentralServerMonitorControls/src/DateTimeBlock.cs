using System;
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Controls
{
    /// <summary>
    /// A text block that shows a UTC date and time (Value) in the time zone of its
    /// DateTimePresentation, formatted for the current culture.
    /// </summary>
    public class DateTimeBlock : TextBlock
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(DateTime), typeof(DateTimeBlock), new PropertyMetadata(default(DateTime), OnValueChanged));

        public DateTime Value
        {
            get { return (DateTime)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var block = (DateTimeBlock)d;
            block.Text = DateTimePresentation.GetTimeZone(block).ToLocal((DateTime)e.NewValue).ToDateTimeString();
        }
    }
}
