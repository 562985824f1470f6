using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace VELMERIX.Controls.Images
{
    public static class ImageSourceHelper
    {
        /// <summary>
        /// Decodes a JPEG image; the result is frozen, so any thread can use it.
        /// </summary>
        public static ImageSource FromJpegBytes(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                var decoder = new JpegBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                var frame = decoder.Frames[0];
                frame.Freeze();
                return frame;
            }
        }
    }
}
