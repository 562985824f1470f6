using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Garvanex.Infrastructure.Utililities
{
    /// <summary>
    /// Various bitmap functions
    /// </summary>
    public static class BitmapTools
    {
        /// <summary>
        /// Exposed for callers that get icon handles; nothing in this class calls it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Processes each pixel.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="updateDelegate">The update delegate.</param>
        public static void ProcessPixels(Bitmap image, Func<Color, Color> updateDelegate)
        {
            // lock the bits for reading
            var data = image.LockBits(
                new Rectangle(0, 0, image.Width, image.Height),
                ImageLockMode.ReadWrite,
                image.PixelFormat);

            // Rounds bits up to whole bytes: 32 bits gives 4 bytes and 24 bits gives 3. The loop
            // reads and writes alpha only when there are four bytes per pixel, so 32-bit BGRA and
            // 24-bit BGR formats are handled correctly.
            var bytesPerPixel = (Image.GetPixelFormatSize(image.PixelFormat) + 7)/8;

            // work out the width in bytes
            var widthInBytes = data.Width*bytesPerPixel;

            // Stride can be larger than width times bytes per pixel because of row padding, so
            // each row starts at y * Stride.
            for (var y = 0; y < data.Height; y++)
            {
                // get offset from structure
                var yOffset = y*data.Stride;

                // go through each one
                for (var x = 0; x < widthInBytes; x += bytesPerPixel)
                {
                    // get colour components and alpha
                    var blue = Marshal.ReadByte(data.Scan0, yOffset + x);
                    // Locked pixel memory is stored as B, G, R, A, so the byte offsets are
                    // reversed from the ARGB order.
                    var green = Marshal.ReadByte(data.Scan0, yOffset + x + 1);
                    var red = Marshal.ReadByte(data.Scan0, yOffset + x + 2);
                    var alpha = bytesPerPixel > 3 ? Marshal.ReadByte(data.Scan0, yOffset + x + 3) : (byte)255;

                    // get the new colour
                    var newColour = updateDelegate(Color.FromArgb(alpha, red, green, blue));

                    // write them to the bitmap
                    Marshal.WriteByte(data.Scan0, yOffset + x, newColour.B);
                    // Written back in the same B, G, R, A order. If the delegate throws,
                    // UnlockBits below is never reached and the image stays locked.
                    Marshal.WriteByte(data.Scan0, yOffset + x + 1, newColour.G);
                    Marshal.WriteByte(data.Scan0, yOffset + x + 2, newColour.R);
                    if (bytesPerPixel > 3) Marshal.WriteByte(data.Scan0, yOffset + x + 3, newColour.A);
                }
            }

            // write the changes back to the buffer
            image.UnlockBits(data);
        }

        /// <summary>
        /// Resizes an image with the highest quality possible
        /// </summary>
        /// <param name="image">The image to resize</param>
        /// <param name="width">The width to resize it to</param>
        /// <param name="height">The height to resize it to</param>
        /// <returns></returns>
        public static Bitmap ResizeImage(this Image image, int width, int height)
        {
            // The target is a new 32-bit ARGB bitmap, whatever the source format; the caller owns
            // it and must dispose it.
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Matching the source DPI keeps the physical size consistent when the result is drawn
            // at its native size.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy replaces destination pixels, including alpha, instead of blending
                // them with the blank bitmap.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // A fresh ImageAttributes is passed without a wrap mode set.
                using (var wrapMode = new ImageAttributes())
                {
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height,
                        GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }
    }
}
