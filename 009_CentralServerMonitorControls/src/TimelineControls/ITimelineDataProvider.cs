using System;
using System.Collections.Generic;
using VELMERIX.Common;

namespace VELMERIX.Controls.TimelineControls
{
    /// <summary>
    /// Gives the timeline the intervals of one kind, in time order.
    /// </summary>
    public interface ITimelineDataProvider
    {
        /// <summary>
        /// Intervals of the type from fromTime on; precision is the shortest gap worth showing.
        /// </summary>
        IEnumerable<TimeInterval> GetIntervals(TimelineItemType type, DateTime fromTime, TimeSpan precision);

        event EventHandler<TimelineDataChangedEventArgs> DataChanged;
    }

    public class TimelineDataChangedEventArgs : EventArgs
    {
    }
}
