/*
 * Archive calendar navigation granularities Day, Month and Year, numbered from zero.
 */
namespace VELMERIX.Application.Views.Layouts.ArchiveCalendar
{
    public enum ArchiveCalendarNavigationMode
    {
        Day,
        Month,
        Year
    }
}
