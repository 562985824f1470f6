using VELMERIX.Common;

namespace VELMERIX.Controls.TimelineControls
{
    /// <summary>
    /// One interval drawn on the timeline.
    /// </summary>
    public interface ITimelineItem
    {
        TimeInterval Boundaries { get; }

        TimelineItemType Type { get; }
    }
}
