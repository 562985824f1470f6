using System;
using System.Windows.Media;

namespace VELMERIX.Controls.TimelineControls
{
    /// <summary>
    /// A bookmark marked on the timeline, with a preview image on demand.
    /// </summary>
    public interface ITimelineBookmark
    {
        DateTime SinceTime { get; }

        DateTime TillTime { get; }

        string SourceTitle { get; }

        string Title { get; }

        string Description { get; }

        Color Color { get; }

        CentralServer.Severity Severity { get; }

        ITimelineImageProvider ImageProvider { get; }
    }
}
