using System;
using VELMERIX.Common;
using VELMERIX.Controls.TimelineControls;

namespace VELMERIX.Application.Views.Layouts.ArchiveCalendar
{
    /// <summary>
    /// Contains extension methods for <see cref="ITimelineDataProvider"/>.
    /// </summary>
    public static class ITimelineDataProviderExtensions
    {
        /// <summary>
        /// Verifies if data provider has any intervals that intersect specified interval.
        /// </summary>
        /// <param name="provider">The data provider.</param>
        /// <param name="requestedInterval">The interval to test for data.</param>
        /// <returns>True if interval is intersected by some interval, otherwise false.</returns>
        public static bool HasData(this ITimelineDataProvider provider, TimeInterval requestedInterval)
        {   //Query intervals in chunk of one hour in default mode
            // The one-hour span is passed as the query step. Matches are judged only by
            // intersection with the requested interval below.
            var intervals = provider.GetIntervals(TimelineItemType.Archive, requestedInterval.FirstTime, TimeSpan.FromHours(1));
            
            //Attempt to find interval that is intersected by interval
            foreach (var interval in intervals)
            {
                if (interval.Intersects(requestedInterval))
                    return true;

                //Intersection is not possible if intervals continue after last time of requested interval
                if (interval.FirstTime > requestedInterval.LastTime)
                    break;
            }

            //If no interval is intersecting requested interval, there is no data
            return false;
        }
    }
}
