using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ManagedReports.Heatmaps
{
    public static class HeatmapExporting
    {
        /// <summary>
        /// Draws the heatmap over the picture, each cell in red as strong as its share of the
        /// largest cell (empty cells stay clear), writes the title in the top left corner, and
        /// returns the JPEG file's bytes.
        /// </summary>
        public static byte[] ExportJpeg(ImageSource image, Heatmap heatmap, string title)
        {
            double width = image.Width;
            double height = image.Height;
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawImage(image, new Rect(0, 0, width, height));

                uint maximum = heatmap.Data == null || heatmap.Data.Length == 0 ? 0 : heatmap.Data.Max();
                if (maximum > 0 && heatmap.Rows > 0 && heatmap.Columns > 0)
                {
                    double cellWidth = width / heatmap.Columns;
                    double cellHeight = height / heatmap.Rows;
                    for (int row = 0; row < heatmap.Rows; row++)
                    {
                        for (int column = 0; column < heatmap.Columns; column++)
                        {
                            uint value = heatmap.Data[row * heatmap.Columns + column];
                            if (value == 0)
                                continue;
                            byte alpha = (byte)(200.0 * value / maximum);
                            SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(alpha, 255, 0, 0));
                            context.DrawRectangle(brush, null, new Rect(column * cellWidth, row * cellHeight, cellWidth, cellHeight));
                        }
                    }
                }

                FormattedText text = new FormattedText(title, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), Math.Max(12, height / 30), Brushes.White, 1.0);
                context.DrawRectangle(new SolidColorBrush(Color.FromArgb(160, 0, 0, 0)), null,
                    new Rect(0, 0, text.Width + 8, text.Height + 4));
                context.DrawText(text, new Point(4, 2));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)Math.Ceiling(width), (int)Math.Ceiling(height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
