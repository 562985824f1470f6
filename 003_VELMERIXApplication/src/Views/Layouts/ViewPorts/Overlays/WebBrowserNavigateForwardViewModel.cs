using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The web page button that goes forward to the next address of the page.
	/// </summary>
	public class WebBrowserNavigateForwardViewModel : CommandViewModel
	{
		public WebBrowserNavigateForwardViewModel()
			: base(OverlayType.NavigateForwardCommand)
		{
		}
	}
}
