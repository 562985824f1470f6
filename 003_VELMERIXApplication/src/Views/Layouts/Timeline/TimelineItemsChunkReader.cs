/*
 * Contract for reading timeline items from an archive track in chunks: Initialize takes the track,
 * item types and a completion callback and returns a bool, then ReadChunk takes chunks.
 */
using System;
using System.Collections.Generic;
using CentralServer;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls.TimelineControls;

namespace VELMERIX.Application.Views.Layouts.Timeline
{
	internal interface ITimelineItemsChunkReader : IDisposable
	{
		bool Initialize(ArchiveTrack track, TimelineItemsChunkReadCompletedCallback readCompletedCallback, TimelineItemType[] types);

		void ReadChunk(TimelineItemsChunk chunk);
	}

	/// <summary>
	/// The callback carries the chunk and a dictionary of CSException values keyed by item type.
	/// </summary>
	internal delegate void TimelineItemsChunkReadCompletedCallback(object sender, TimelineItemsChunk chunk, Dictionary<TimelineItemType, CSException> results);
}
