/*
 * Five report grouping spans, numbered 1 to 5 from minute to month.
 */
namespace Quanelin
{
    public enum ReportGroupingIntervals
    {
        Minute = 1,
        Hour = 2,
        Day = 3,
        Week = 4,
        Month = 5
    }
}
