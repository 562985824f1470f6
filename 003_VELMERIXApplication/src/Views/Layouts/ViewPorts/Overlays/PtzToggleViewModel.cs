using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The button that turns the view port's PTZ controls on and off; offered while the settings
	/// show the PTZ controls and the user may use the channel's PTZ. PTZ and digital PTZ controls
	/// are never on together: turning one on turns the other off.
	/// </summary>
	public class PtzToggleViewModel : OverlayViewModel
	{
		private readonly ChannelPtzController _controller;
		private readonly DigitalPtzController _digitalPtzController;
		private bool _isShown;

		public PtzToggleViewModel(OverlayVisibilityController visibilityController, ChannelPtzController controller, DigitalPtzController digitalPtzController)
			: base(OverlayType.PtzControlsToggle)
		{
			_controller = controller;
			_digitalPtzController = digitalPtzController;
			_controller.StateChanged += (sender, e) => Update();
			_digitalPtzController.StateChanged += (sender, e) =>
			{
				if (_digitalPtzController.IsEnabled)
					_controller.IsEnabled = false;
			};
			ToggleCommand = new RelayCommand(Toggle);
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.PtzControls, x =>
			{
				_isShown = x.IsShown;
				Update();
			}));
			Update();
		}

		public ICommand ToggleCommand { get; private set; }

		public bool IsChecked => _controller.IsEnabled;

		private void Toggle()
		{
			_controller.IsEnabled = !_controller.IsEnabled;
			if (_controller.IsEnabled)
				_digitalPtzController.IsEnabled = false;
		}

		private void Update()
		{
			OverlayEnabled = _isShown && _controller.IsAvailable;
			RaisePropertyChanged(nameof(IsChecked));
		}
	}
}
