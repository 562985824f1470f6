/*
 * Pairs a pan/tilt command mode with a point holding the pan and tilt values.
 */
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class PanTiltCommand
    {
        public PanTiltCommandMode Mode { get; set; }
        public Point PanTilt { get; set; }
    }
}
