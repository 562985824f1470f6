/*
 * A foreground that shows one client web page maximized in a single viewport container, with the
 * title, toolbar and status bar overlays hidden. Assigning Page replaces the container's view
 * model and then calls OnPageChanged, which by default makes the page the foreground's Resource.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Visibility;


namespace VELMERIX.Application.Services.HttpPlugins.Views
{
	public class HttpPluginForegroundViewModel : ForegroundViewModel
	{
		private static readonly OverlayType[] HiddenOverlays =
		{
			OverlayType.Title,
			OverlayType.Toolbar,
			OverlayType.StatusBar
		};

		private ClientWebPage _page;


		public HttpPluginForegroundViewModel(ForegroundsViewModel foregrounds)
			: base(foregrounds, OverlayType.HttpPlugin)
		{
			IsVisible = true;

			ViewModel = this;

			Container = new ViewPortContainerViewModel(null);
			Container.SetHiddenOverlays(HiddenOverlays);
			Container.ShowSelection = false;
			Container.Selected = true;
			Container.IsMaximized = true;
		}


		public ViewPortContainerViewModel Container { get; }

        public ClientWebPage Page
		{
			get { return _page; }
			set
			{
				// Only a real change does anything: the container goes through SafeDispose, and
				// for a non-null page it gets a new ClientWebPageViewModel and is selected and
				// maximized again.
				if (SetProperty(ref _page, value, nameof(Page)))
				{
					Container.SafeDispose();

					if (_page != null)
					{
						Container.ViewModel = new ClientWebPageViewModel(Container, _page);
						Container.Selected = true; // Force selection.
						Container.IsMaximized = true;
					}

					OnPageChanged();
				}
			}
		}


		protected override void Dispose(bool disposing)
		{
			Container.SafeDispose();

			base.Dispose(disposing);
		}


		/// <summary>
		/// Subclasses can override this to keep Resource from following the page.
		/// </summary>
		protected virtual void OnPageChanged()
		{
			Resource = _page;
		}
	}
}
