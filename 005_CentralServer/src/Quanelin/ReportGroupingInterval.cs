/*
 * Report grouping spans; the values aren't in declaration order, so DayOfWeek (7) sits before Week
 * (4).
 */
namespace Quanelin
{
    public enum ReportGroupingInterval
    {
        Minute = 0x01,
        Hour = 2,
        Day = 3,
        DayOfWeek = 7,
        Week = 4,
        Month = 5,
        All = 6,
        HourOfDay = 8,
        DayOfMonth = 9,
        MonthOfYear = 10,
        Quarter = 11,
    }
}
