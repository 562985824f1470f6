using Quanelin.DomainResources;
using VELMERIX.Controls.TimelineControls;

namespace VELMERIX.Application.Tools
{
	public static class TimelineItemTypeExtensions
	{
		/// <summary>
		/// The track streams whose intervals show the items of a type: any stream for the archive,
		/// the video streams for video, the motion stream for motion. A track names no stream of
		/// recordings or alerts, so those give None.
		/// </summary>
		public static ArchiveTrackStreams ToArchiveTrackStreams(this TimelineItemType type)
		{
			switch (type)
			{
				case TimelineItemType.Archive:
					return ArchiveTrackStreams.All;
				case TimelineItemType.Video:
					return ArchiveTrackStreams.VideoStreams;
				case TimelineItemType.Motion:
					return ArchiveTrackStreams.Motion;
				default:
					return ArchiveTrackStreams.None;
			}
		}
	}
}
