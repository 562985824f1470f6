/*
 * Binds a toggle button to a notifications controller: the command flips its IsEnabled, and
 * IsChecked is raised again on IsEnabledChanged. A NotificationsViewModel built on the same
 * controller shows or hides with it.
 */
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The button that shows and hides the channel's notifications over the picture.
	/// </summary>
	public class NotificationsToggleViewModel : OverlayViewModel
	{
		private readonly ViewPortNotificationsController _controller;

		public NotificationsToggleViewModel(ViewPortNotificationsController controller)
			: base(OverlayType.NotificationsToggle)
		{
			_controller = controller;
			_controller.IsEnabledChanged += (sender, e) => RaisePropertyChanged(nameof(IsChecked));
			// No local state is kept; the checked look comes only from the event above.
			ToggleCommand = new RelayCommand(() => _controller.IsEnabled = !_controller.IsEnabled);
		}

		public ICommand ToggleCommand { get; private set; }

		public bool IsChecked => _controller.IsEnabled;
	}
}
