using System;

namespace VELMERIX.Controls.TimelineControls
{
    /// <summary>
    /// A stretch of the timeline read in one go: from Time for Length, at Precision. The reader
    /// sets DataProvider to the source of its intervals.
    /// </summary>
    public class TimelineItemsChunk
    {
        public TimelineItemsChunk(DateTime time, TimeSpan length, TimeSpan precision)
        {
            Time = time;
            Length = length;
            Precision = precision;
        }

        public DateTime Time { get; private set; }

        public TimeSpan Length { get; private set; }

        public TimeSpan Precision { get; private set; }

        public ITimelineDataProvider DataProvider { get; set; }
    }
}
