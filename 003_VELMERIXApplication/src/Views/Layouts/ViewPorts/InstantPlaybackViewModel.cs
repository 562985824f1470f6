using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// A tile of a live layout that plays a clip of a channel's archive in a player of its own
	/// (a recorded popup over live), from first to last, starting at time; it plays at once
	/// unless the appearance settings start instant playback paused.
	/// </summary>
	public class InstantPlaybackViewModel : ViewPortViewModel, IViewPortResourceAware, IViewPortTrackAware
	{
		public InstantPlaybackViewModel(ViewPortContainerViewModel container, Channel channel, ArchiveTrack track, DateTime first, DateTime last, DateTime time)
			: base(container)
		{
			IsEmpty = false;
			Channel = channel;
			Track = track;
			SetTitleSource<Channel, string>(channel, x => x.Title);
			Player = new PlayerViewModel();
			RenderSource = Player.CreateInstantChannel(track, ExportSnapshotCommand, first, last, time).CreateRenderSource(null);
			if (!CurrentDomain.ResolveService<LayoutAppearanceService>().IsInstantPlaybackPaused)
				Player.Play();
		}

		public Channel Channel { get; }

		public Resource Resource => Channel;

		public ArchiveTrack Track { get; }

		public PlayerViewModel Player { get; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Player.Dispose();

			base.Dispose(disposing);
		}
	}
}
