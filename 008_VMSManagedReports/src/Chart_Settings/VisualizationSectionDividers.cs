namespace VMSManagedReports.Chart_Settings
{
    /// <summary>
    /// The time span one section (bar, point or slice) of a chart covers.
    /// </summary>
    public enum VisualizationSectionDividers
    {
        Months,
        Weeks,
        Days,
        Hours,
        Minutes
    }
}
