using CentralServer;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// An archive track of a channel: where and what the server records of it.
	/// </summary>
	public class ArchiveTrack : Resource
	{
		public ArchiveTrack(Server server = null) : base(server)
		{
		}

		public Channel Channel { get; set; }

		/// <summary>
		/// The channel's title and the track's: "Channel (Track)".
		/// </summary>
		public string FullTitle => Channel == null ? Title : string.Format("{0} ({1})", Channel.Title, Title);

		public ArchiveTrackStreams Streams { get; set; }

		public bool HasMotion => (Streams & ArchiveTrackStreams.Motion) != 0;

		/// <summary>
		/// The track the channel is recorded to first.
		/// </summary>
		public bool IsPrimary { get; set; }
	}
}
