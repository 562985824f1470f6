using System;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Generic.Media
{
	/// <summary>
	/// A dialog with one tile that shows a channel, live or from its archive (the HTTP API's
	/// pop-up window). Activating it again shows the new channel in the same tile.
	/// </summary>
	public class MediaDialogViewModel : DialogViewModel
	{
		public MediaDialogViewModel()
		{
			Title = Properties.Resources.STR_MediaPlayerForeground_MediaPlayerForeground_Title;
			IsResizable = true;
			DialogSize = new Size(800, 600);
			Layout = new LayoutViewModel();
			Player = Layout.Player;
			Layout.ActivateLayout(new Layout(null)
			{
				RowCount = 1,
				ColumnCount = 1,
				ViewPorts = new[] { new Rect(0, 0, 1, 1) },
				Sources = new ViewPortData[0]
			});
		}

		public LayoutViewModel Layout { get; private set; }

		/// <summary>
		/// Plays the channel's archive in playback.
		/// </summary>
		public PlayerViewModel Player { get; private set; }

		public void ActivateLive(Channel channel)
		{
			Layout.UnmapAllViewports();
			Player.Dispose();
			Layout.Mode = LayoutViewModelMode.Live;
			Layout.PopupResource(channel, MediaPopupArgs.Empty);
		}

		/// <summary>
		/// The tile plays the channel's archive from time. The interval (startTime, endTime) is the
		/// player's range; without a start the player starts at time, without an end it runs to now.
		/// </summary>
		public void ActivatePlayback(Channel channel, DateTime time, DateTime? startTime, DateTime? endTime)
		{
			Layout.UnmapAllViewports();
			// Drops the channel of the previous activation.
			Player.Dispose();
			Layout.Mode = LayoutViewModelMode.Playback;
			var track = channel.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary);
			if (track != null)
				Player.CreateInstantChannel(track, null, startTime ?? time, endTime ?? DateTime.UtcNow, time);
			Layout.PopupResource(channel, new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time });
		}

		public override void Terminate()
		{
			Layout.Dispose();
			Player.Dispose();
			base.Terminate();
		}

		protected override FrameworkElement CreateDefaultView()
		{
			return new MediaDialogView();
		}
	}
}
