using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// A playback tile of a layout: a track played as a channel of the layout's player, at the
	/// player's time. The channel's default track is played unless the creation mode omits that
	/// choice; a channel the player already plays for the track is shared, not played twice, and
	/// goes with the last tile that shares it.
	/// </summary>
	public class MultiPlaybackViewModel : ViewPortViewModel, IViewPortResourceAware, IViewPortTrackAware
	{
		private readonly PlayerViewModel _player;

		public MultiPlaybackViewModel(ViewPortContainerViewModel container, PlayerViewModel player, Resource resource, ArchiveTrack track, MultiPlaybackViewModelCreationModes modes)
			: base(container)
		{
			IsEmpty = false;
			_player = player;
			Resource = resource;
			if (track == null && (modes & MultiPlaybackViewModelCreationModes.OmitAutoTrackSelection) == 0 && resource is Channel channel)
				track = channel.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
			Track = track;
			SetTitleSource<Resource, string>(resource, x => x.Title);

			PlayerChannel = player.Channels.FirstOrDefault(x => x.Track == track)?.AddReference() ?? player.CreateChannel(track, ExportSnapshotCommand);
			RenderSource = PlayerChannel.CreateRenderSource(null);
		}

		public Resource Resource { get; }

		public ArchiveTrack Track { get; }

		public PlayerViewModel.PlayerChannel PlayerChannel { get; }

		/// <summary>
		/// Selecting the tile selects its channel in the player.
		/// </summary>
		public override void OnSelectedChanged(bool selected)
		{
			if (selected)
				_player.SelectedChannel = PlayerChannel;
		}

		protected override void OnGetOverlays(OverlayVisibilityController controller, Overlays overlays)
		{
			base.OnGetOverlays(controller, overlays);

			overlays.Right.Add(new InputAudioToggleViewModel(controller, PlayerChannel));
			// The tile's snapshot, where a control panel tile has its own.
			overlays.Right.Add(new CommandViewModel(OverlayType.ExportSnapshot) { Command = ExportSnapshotCommand });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				PlayerChannel.Dispose();

			base.Dispose(disposing);
		}
	}
}
