/*
 * A text block with character-ellipsis trimming that sets its tool tip to the full text only while
 * the text does not fit. Both a text change and a size change measure the text again.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VELMERIX.Controls
{
    /// <summary>
    /// A text block that ends a text too long for it with an ellipsis and then shows the whole
    /// text as its tool tip.
    /// </summary>
    public class TrimmedTextBlock : TextBlock
    {
        static TrimmedTextBlock()
        {
            // Adds a change callback to the inherited Text property for this type only, so every
            // way of setting Text updates the tool tip.
            TextProperty.OverrideMetadata(typeof(TrimmedTextBlock), new FrameworkPropertyMetadata(OnTextChanged));
        }

        public TrimmedTextBlock()
        {
            TextTrimming = TextTrimming.CharacterEllipsis;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateToolTip();
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TrimmedTextBlock)d).UpdateToolTip();
        }

        private void UpdateToolTip()
        {
            // SetCurrentValue keeps any binding or style on ToolTip in place instead of replacing
            // it with a local value.
            SetCurrentValue(ToolTipProperty, IsTrimmed() ? Text : null);
        }

        private bool IsTrimmed()
        {
            // Before layout ActualWidth is 0, so no tool tip is set until a size change triggers a
            // new measurement.
            if (string.IsNullOrEmpty(Text) || ActualWidth <= 0)
                return false;
            var text = new FormattedText(Text, CultureInfo.CurrentCulture, FlowDirection,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);
            // The one-line width, trailing spaces included, is compared with the width inside the
            // padding. For example, 120 units of text in a 110-wide block with 5 of padding on
            // each side (100 free) counts as trimmed.
            return text.WidthIncludingTrailingWhitespace > ActualWidth - Padding.Left - Padding.Right;
        }
    }
}
