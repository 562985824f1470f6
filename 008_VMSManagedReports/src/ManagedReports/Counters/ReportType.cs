namespace ManagedReports.Counters
{
    public enum ReportType
    {
        Etl,
        Vca,
        MotionUsage
    }
}
