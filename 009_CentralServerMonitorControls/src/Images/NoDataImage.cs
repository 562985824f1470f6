using System.Windows.Media;

namespace VELMERIX.Controls.Images
{
    /// <summary>
    /// Shown where no image was found for the asked time.
    /// </summary>
    public static class NoDataImage
    {
        public static readonly ImageSource Instance = PlaceholderImage.Create("No data");
    }
}
