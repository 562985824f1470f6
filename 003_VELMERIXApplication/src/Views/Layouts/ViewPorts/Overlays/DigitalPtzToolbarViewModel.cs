using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using Quanelin;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The digital PTZ toolbar, shown while digital PTZ is on: it switches what a drag over the
	/// picture does (the overlay's NavigationMode), shows the whole picture again, and lists the
	/// renderer's render modes.
	/// </summary>
	public class DigitalPtzToolbarViewModel : OverlayViewModel
	{
		private readonly DigitalPtzController _controller;
		private readonly DigitalPtzOverlayViewModel _overlay;

		public DigitalPtzToolbarViewModel(DigitalPtzController controller, DigitalPtzOverlayViewModel overlay)
			: base(OverlayType.DigitalPtzToolbar)
		{
			_controller = controller;
			_overlay = overlay;
			_overlay.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == nameof(DigitalPtzOverlayViewModel.NavigationMode))
					RaisePropertyChanged(nameof(NavigationMode));
			};
			_controller.StateChanged += (sender, e) => Update();
			ResetCommand = new RelayCommand(_controller.Reset);
			Update();
		}

		public ICommand ResetCommand { get; private set; }

		public DigitalPtzNavigationMode NavigationMode
		{
			get { return _overlay.NavigationMode; }
			set { _overlay.NavigationMode = value; }
		}

		public IList<RenderModeInfo> Modes => _controller.Modes;

		private void Update()
		{
			OverlayEnabled = _controller.IsEnabled;
			RaisePropertyChanged(nameof(Modes));
		}
	}
}
