using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The web page button that reloads the page.
	/// </summary>
	public class WebBrowserRefreshViewModel : CommandViewModel
	{
		public WebBrowserRefreshViewModel()
			: base(OverlayType.ReloadCommand)
		{
		}
	}
}
