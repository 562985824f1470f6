using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The button that turns the view port's digital PTZ on and off; offered while the settings
	/// show the digital PTZ controls.
	/// </summary>
	public class DigitalPtzToggleViewModel : OverlayViewModel
	{
		private readonly DigitalPtzController _controller;

		public DigitalPtzToggleViewModel(OverlayVisibilityController visibilityController, DigitalPtzController controller)
			: base(OverlayType.DigitalPtzControlsToggle)
		{
			_controller = controller;
			_controller.StateChanged += (sender, e) => RaisePropertyChanged(nameof(IsChecked));
			ToggleCommand = new RelayCommand(() => _controller.IsEnabled = !_controller.IsEnabled);
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.DigitalPtzControls, x => OverlayEnabled = x.IsShown));
		}

		public ICommand ToggleCommand { get; private set; }

		public bool IsChecked => _controller.IsEnabled;
	}
}
