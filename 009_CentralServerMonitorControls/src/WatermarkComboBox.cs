using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Controls
{
    /// <summary>
    /// An editable combo box that shows Watermark while its text is empty and draws a line of
    /// TextLineWidth under its text.
    /// </summary>
    public class WatermarkComboBox : ComboBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            nameof(Watermark), typeof(string), typeof(WatermarkComboBox), new FrameworkPropertyMetadata(null, OnWatermarkChanged));

        public static readonly DependencyProperty TextLineWidthProperty = DependencyProperty.Register(
            nameof(TextLineWidth), typeof(double), typeof(WatermarkComboBox), new FrameworkPropertyMetadata(1.0, OnTextLineWidthChanged));

        public WatermarkComboBox()
        {
            IsEditable = true;
            BorderThickness = new Thickness(0, 0, 0, TextLineWidth);
        }

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        public double TextLineWidth
        {
            get { return (double)GetValue(TextLineWidthProperty); }
            set { SetValue(TextLineWidthProperty, value); }
        }

        private static void OnWatermarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The watermark is the hint of the empty edit box.
            ((WatermarkComboBox)d).ToolTip = e.NewValue;
        }

        private static void OnTextLineWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((WatermarkComboBox)d).BorderThickness = new Thickness(0, 0, 0, (double)e.NewValue);
        }
    }
}
