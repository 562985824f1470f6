/*
 * Maps relative 0..1 coordinates to -1..1 pan/tilt with y flipped; for example (0.75, 0.25)
 * becomes (0.5, 0.5).
 */
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public static class PanTiltHelper
    {
        public static Point RelativeToPanTilt(Point value)
        {
            return new Point(value.X * 2 - 1, 1 - (2 * value.Y));
        }
    }
}
