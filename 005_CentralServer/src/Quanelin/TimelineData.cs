using System.Collections.Generic;
using Quanelin.DomainResources;

namespace Quanelin
{
    /// <summary>
    /// One timeline read answer, as Module1.ReadTimelineData takes it from the native response
    /// (the values at 40, 48 and 44, then those at 4, 8 and 12, and the count of each stream).
    /// </summary>
    public class TimelineData
    {
        public TimelineData(int data, uint indexId, uint bookmarkIndex, uint value4, uint value8, int value12, Dictionary<ArchiveTrackStreams, int> streams)
        {
            Data = data;
            IndexId = indexId;
            BookmarkIndex = bookmarkIndex;
            Value4 = value4;
            Value8 = value8;
            Value12 = value12;
            Streams = streams;
        }

        public int Data { get; }

        public uint IndexId { get; }

        public uint BookmarkIndex { get; }

        public uint Value4 { get; }

        public uint Value8 { get; }

        public int Value12 { get; }

        public Dictionary<ArchiveTrackStreams, int> Streams { get; }
    }
}
