/*
 * Binds a toggle button to the aspect ratio controller. The command flips the controller's
 * IsEnabled, and IsChecked is raised again whenever the controller raises IsEnabledChanged, so the
 * button follows every change the controller reports.
 */
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;
using VELMERIX.Streamer.ViewPortProcessing;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The button that switches between keeping the picture's aspect ratio and stretching it.
	/// </summary>
	public class MaintainAspectRatioToggleViewModel : OverlayViewModel
	{
		private readonly MaintainAspectRatioController _controller;

		public MaintainAspectRatioToggleViewModel(MaintainAspectRatioController controller)
			: base(OverlayType.MaintainAspectRatio)
		{
			_controller = controller;
			// IsChecked keeps no copy of its own and is read from the controller each time.
			_controller.IsEnabledChanged += (sender, e) => RaisePropertyChanged(nameof(IsChecked));
			ToggleCommand = new RelayCommand(() => _controller.IsEnabled = !_controller.IsEnabled);
		}

		public ICommand ToggleCommand { get; private set; }

		public bool IsChecked => _controller.IsEnabled;
	}
}
