using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using Quanelin.DomainResources;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The button that turns on and off the sound of a player channel; offered while the settings
	/// show the audio toggle and the channel's track records sound.
	/// </summary>
	public class InputAudioToggleViewModel : OverlayViewModel
	{
		private readonly PlayerViewModel.PlayerChannel _channel;
		private bool _isChecked;

		public InputAudioToggleViewModel(OverlayVisibilityController visibilityController, PlayerViewModel.PlayerChannel channel)
			: base(OverlayType.InputAudioToggle)
		{
			_channel = channel;
			ToggleCommand = new RelayCommand(() => IsChecked = !IsChecked);
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.Audio, x => OverlayEnabled = x.IsShown && HasAudio));
		}

		public ICommand ToggleCommand { get; private set; }

		public bool IsChecked
		{
			get { return _isChecked; }
			set { SetProperty(ref _isChecked, value); }
		}

		private bool HasAudio => (_channel.Track.Streams & (ArchiveTrackStreams.Audio | ArchiveTrackStreams.Audio2)) != 0;
	}
}
