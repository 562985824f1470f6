/*
 * Wraps one view port as a video wall overlay, passing the video wall overlay type to the base and
 * exposing the view port for binding.
 */
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class StatusOverlayViewModel : OverlayViewModel
	{
		public StatusOverlayViewModel(ViewPortViewModel vp) 
			: base(OverlayType.VideoWall)
		{
			ViewPort = vp;
		}


		public ViewPortViewModel ViewPort { get; private set; }
	}
}
