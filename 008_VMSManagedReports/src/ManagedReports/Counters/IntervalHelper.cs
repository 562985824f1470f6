using System;

namespace ManagedReports.Counters
{
    public static class IntervalHelper
    {
        /// <summary>
        /// Length of the daily window from one time of day to another. A window whose end is not
        /// after its start runs over midnight, so 22:00 to 06:00 is 8 hours; equal ends, 00:00 to
        /// 00:00 included, give the whole day.
        /// </summary>
        public static TimeSpan GetDayLength(TimeSpan from, TimeSpan till)
        {
            if (till > from)
                return till - from;

            return TimeSpan.FromDays(1) - (from - till);
        }
    }
}
