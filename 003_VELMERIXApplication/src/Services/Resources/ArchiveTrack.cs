using CentralServer;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// An archive track of a channel: where and what the server records of it
	/// (a Quanelin.DomainResources.ArchiveTrack).
	/// </summary>
	public class ArchiveTrack
	{
		public ArchiveTrack(Server server = null)
		{
			Server = server;
		}

		public Server Server { get; }

		public string Title { get; set; } = string.Empty;

		public Channel Channel { get; set; }

		/// <summary>
		/// The channel's title and the track's: "Channel (Track)".
		/// </summary>
		public string FullTitle => Channel == null ? Title : string.Format("{0} ({1})", Channel.Title, Title);

		public ArchiveTrackStreams Streams { get; set; }

		/// <summary>
		/// The track the channel is recorded to first.
		/// </summary>
		public bool IsPrimary { get; set; }

		/// <summary>
		/// The server's track, that readers of its archive are opened for.
		/// </summary>
		public Quanelin.DomainResources.ArchiveTrack DomainTrack { get; private set; }

		/// <summary>
		/// The connection of the track's server.
		/// </summary>
		public Quanelin.Domain Domain => Server?.Domain;

		public void Update(object quanelin)
		{
			if (quanelin is Quanelin.DomainResources.ArchiveTrack track)
			{
				DomainTrack = track;
				Title = track.Title ?? string.Empty;
				Streams = track.Streams;
				IsPrimary = track.Primary;
			}
		}

		/// <summary>
		/// The title, as a tree node of the playback channels pane shows it.
		/// </summary>
		public override string ToString()
		{
			return Title;
		}
	}
}
