using System.Windows.Media;

namespace VELMERIX.Controls.Images
{
    /// <summary>
    /// Shown where there is no archive to take an image from.
    /// </summary>
    public static class NoArchiveImage
    {
        public static readonly ImageSource Instance = PlaceholderImage.Create("No archive");
    }
}
