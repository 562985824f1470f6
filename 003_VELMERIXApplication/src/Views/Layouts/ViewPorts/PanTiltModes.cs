/*
 * Pan-tilt movement styles and the start, continue and stop command phases.
 */
namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public enum PanTiltMode
	{
		PanTilt,
		PanTiltToPoint
	}

	public enum PanTiltCommandMode
	{
		Start,
		Continue,
		Stop
	}
}
