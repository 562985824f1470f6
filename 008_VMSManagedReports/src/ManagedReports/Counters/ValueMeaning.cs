namespace ManagedReports.Counters
{
    /// <summary>
    /// Which value of a counter interval a report shows: the reading at its end (Absolute), the
    /// change within it (Relative), or its minimum, maximum or average.
    /// </summary>
    public enum ValueMeaning
    {
        Absolute,
        Relative,
        Minimum,
        Maximum,
        Average
    }
}
