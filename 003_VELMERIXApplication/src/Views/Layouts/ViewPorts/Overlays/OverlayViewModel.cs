using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// Base of the overlays of a view port. The overlay's type names its visibility setting (see
	/// <see cref="OverlayVisibilityController"/>); OverlayEnabled switches it off whatever the
	/// setting (a close button of an empty view port, for instance).
	/// </summary>
	public abstract class OverlayViewModel : ViewModel
	{
		private bool _overlayEnabled = true;

		protected OverlayViewModel(OverlayType overlayType)
		{
			OverlayType = overlayType;
		}

		public OverlayType OverlayType { get; private set; }

		public bool OverlayEnabled
		{
			get { return _overlayEnabled; }
			set { SetProperty(ref _overlayEnabled, value); }
		}
	}
}
