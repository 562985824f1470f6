namespace ManagedReports.Counters
{
    /// <summary>
    /// How report values are grouped: None and TimeSpan by the measure unit, Section by whole
    /// period.
    /// </summary>
    public enum GroupingMode
    {
        None,
        Section,
        TimeSpan
    }
}
