/*
 * Mutable pair of integer X and Y coordinates, set through the constructor.
 */
namespace VELMERIX.Application.Views.MultiWindow
{
    public class VideoWallScreenTileTag
    {
        public VideoWallScreenTileTag(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }
    }
}
