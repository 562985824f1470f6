using System;

namespace ManagedReports.Charts
{
    /// <summary>
    /// The time span one section of a counters report covers.
    /// </summary>
    public enum MeasureUnit
    {
        Hour,
        Day,
        Week,
        Month,
        Quarter
    }

    public static class MeasureUnitExtensions
    {
        /// <summary>
        /// The shortest span a unit can cover: a month is 28 days and a quarter 90, so a range of
        /// one whole calendar month or quarter always holds one section.
        /// </summary>
        public static TimeSpan GetLength(this MeasureUnit measureUnit)
        {
            switch (measureUnit)
            {
                case MeasureUnit.Hour:
                    return TimeSpan.FromHours(1);
                case MeasureUnit.Day:
                    return TimeSpan.FromDays(1);
                case MeasureUnit.Week:
                    return TimeSpan.FromDays(7);
                case MeasureUnit.Month:
                    return TimeSpan.FromDays(28);
                case MeasureUnit.Quarter:
                    return TimeSpan.FromDays(90);
                default:
                    throw new ArgumentOutOfRangeException("measureUnit", measureUnit, null);
            }
        }
    }
}
