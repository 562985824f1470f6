using System;

namespace VMSManagedReports.Chart_Settings
{
    /// <summary>
    /// A set of weekdays, one flag each; None selects no day.
    /// </summary>
    [Flags]
    public enum DaysOfWeek
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}
