// Stand-in for DevExpress.Utils.Drawing.ImageColorizer of the DevExpress WinForms library
// (DevExpress.Utils.dll, commercial, not on NuGet): only GetColoredImage, which Garvanex's
// ImageHelpers calls. Written from that caller, not from DevExpress code.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public static class ImageColorizer
    {
        /// <summary>
        /// Returns a new image of the same size in which every pixel takes the colour and keeps
        /// its own opacity (scaled by the colour's alpha), so an icon's shape is painted in the
        /// colour.
        /// </summary>
        public static Image GetColoredImage(Image image, Color color)
        {
            var result = new Bitmap(image);

            for (var y = 0; y < result.Height; y++)
            {
                for (var x = 0; x < result.Width; x++)
                {
                    var alpha = result.GetPixel(x, y).A * color.A / 255;
                    result.SetPixel(x, y, Color.FromArgb(alpha, color.R, color.G, color.B));
                }
            }

            return result;
        }
    }
}
