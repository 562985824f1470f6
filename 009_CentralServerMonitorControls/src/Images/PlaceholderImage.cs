/*
 * Draws a frozen placeholder image for the given text: a dim grey 256 by 144 field with the text
 * centred in white.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace VELMERIX.Controls.Images
{
    /// <summary>
    /// Draws the image shown in place of a missing one: a grey 16:9 field with a short text.
    /// </summary>
    internal static class PlaceholderImage
    {
        public static ImageSource Create(string text)
        {
            var field = new Rect(0, 0, 256, 144);
            var formattedText = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 16, Brushes.White, 1.0);
            // Centres the text in the field, e.g. text 80 wide and 20 high gives an origin of (88,
            // 62).
            var origin = new Point((field.Width - formattedText.Width) / 2, (field.Height - formattedText.Height) / 2);
            var drawing = new DrawingGroup();
            drawing.Children.Add(new GeometryDrawing(Brushes.DimGray, null, new RectangleGeometry(field)));
            drawing.Children.Add(new GeometryDrawing(Brushes.White, null, formattedText.BuildGeometry(origin)));
            var image = new DrawingImage(drawing);
            // Freezing makes the image read-only and usable from any thread, as the static
            // Instance fields that hold it require.
            image.Freeze();
            return image;
        }
    }
}
