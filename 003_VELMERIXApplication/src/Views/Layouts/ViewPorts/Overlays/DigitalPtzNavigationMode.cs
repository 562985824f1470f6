/*
 * Two navigation modes for a digital PTZ overlay: Ptz 0, RegionSelection 1.
 */
namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	public enum DigitalPtzNavigationMode
	{
		Ptz,
		RegionSelection
	}
}
