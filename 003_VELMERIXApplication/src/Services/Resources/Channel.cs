using System;
using System.Collections.Generic;
using CentralServer;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A camera channel of a server, with the archive tracks that record it.
	/// </summary>
	public class Channel : Resource
	{
		private Quanelin.ChannelCapabilities _permittedCapabilities;

		public Channel(Server server = null) : base(server)
		{
			Type = ResourceType.Channel;
			ArchiveTracks = new ArchiveTrackCollection();
			PredefinedUserButtonIdentifiers = new HashSet<int>();
		}

		public event EventHandler PermittedCapabilitiesChanged;

		public ArchiveTrackCollection ArchiveTracks { get; private set; }

		/// <summary>
		/// The user buttons the server relates to this channel (filled by
		/// <see cref="PredefinedChannelUserButtonsResourceFilter"/>).
		/// </summary>
		public HashSet<int> PredefinedUserButtonIdentifiers { get; private set; }

		public Guid GuidIdentifier { get; private set; }

		/// <summary>
		/// What the user may do with the channel.
		/// </summary>
		public Quanelin.ChannelCapabilities PermittedCapabilities
		{
			get => _permittedCapabilities;
			internal set
			{
				if (SetProperty(ref _permittedCapabilities, value))
				{
					PermittedCapabilitiesChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Takes also what the server permits the user to do with the channel.
		/// </summary>
		public override void Update(object quanelin)
		{
			base.Update(quanelin);
			if (quanelin is Quanelin.DomainResources.Channel channel)
			{
				PermittedCapabilities = channel.PermittedCapabilities;
			}
		}
	}
}
