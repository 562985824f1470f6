using System;
using System.Windows.Media;

namespace VELMERIX.Controls.TimelineControls
{
    /// <summary>
    /// Gives the timeline preview images of given times.
    /// </summary>
    public interface ITimelineImageProvider
    {
        ITimelineImageRequest CreateRequest(DateTime time);
    }

    /// <summary>
    /// A pending image request: Completed is raised once with the image, unless it is aborted.
    /// </summary>
    public interface ITimelineImageRequest
    {
        event EventHandler<TimelineImageRequestCompletedEventArgs> Completed;

        void Abort();
    }

    public class TimelineImageRequestCompletedEventArgs : EventArgs
    {
        public ImageSource Image { get; set; }

        /// <summary>
        /// The time of the frame found, which may differ from the time asked for.
        /// </summary>
        public DateTime ImageTime { get; set; }
    }
}
