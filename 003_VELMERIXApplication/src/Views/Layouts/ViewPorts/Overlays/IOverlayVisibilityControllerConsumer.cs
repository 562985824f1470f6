/*
 * An overlay consumer's read-only overlay type, plus a settable visibility mode and visible flag.
 */
namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	public interface IOverlayVisibilityControllerConsumer
	{
		VELMERIX.Shared.Visibility.OverlayType OverlayType { get; }

		VELMERIX.Shared.Visibility.OverlayVisibilityMode OverlayVisibilityMode { get; set; }

		bool OverlayVisible { get; set; }
	}
}
