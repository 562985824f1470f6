/*
 * Event data carrying one set of archive track streams, null until set.
 */
using System;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	public class ArchiveTrackStreamsFoundEventArgs : EventArgs
	{
		public ArchiveTrackStreams Streams { get; set; }
	}
}
