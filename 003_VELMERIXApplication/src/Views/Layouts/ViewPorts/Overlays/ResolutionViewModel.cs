using System.Drawing;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The picture size of the stream the view port shows.
	/// </summary>
	public class ResolutionViewModel : OverlayViewModel
	{
		private Size _resolution;

		public ResolutionViewModel()
			: base(OverlayType.Resolution)
		{
		}

		public Size Resolution
		{
			get { return _resolution; }
			set { SetProperty(ref _resolution, value); }
		}
	}
}
