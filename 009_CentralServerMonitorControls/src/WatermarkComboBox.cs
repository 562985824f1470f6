/*
 * An editable combo box whose border is kept to its bottom edge only and is as thick as
 * TextLineWidth (1 by default), so the line under the text follows that property.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Controls
{
    /// <summary>
    /// An editable combo box that draws a line of TextLineWidth under its text.
    /// </summary>
    public class WatermarkComboBox : ComboBox
    {
        public static readonly DependencyProperty TextLineWidthProperty = DependencyProperty.Register(
            nameof(TextLineWidth), typeof(double), typeof(WatermarkComboBox), new FrameworkPropertyMetadata(1.0, OnTextLineWidthChanged));

        public WatermarkComboBox()
        {
            IsEditable = true;
            // The constructor applies the default itself, since the change callback runs only when
            // the value changes. A BorderThickness set elsewhere is overwritten by the next change
            // of TextLineWidth.
            BorderThickness = new Thickness(0, 0, 0, TextLineWidth);
        }

        public double TextLineWidth
        {
            get { return (double)GetValue(TextLineWidthProperty); }
            set { SetValue(TextLineWidthProperty, value); }
        }

        private static void OnTextLineWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((WatermarkComboBox)d).BorderThickness = new Thickness(0, 0, 0, (double)e.NewValue);
        }
    }
}
