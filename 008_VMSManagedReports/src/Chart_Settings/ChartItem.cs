namespace VMSManagedReports.Chart_Settings
{
    /// <summary>
    /// One point of a series: the argument (a DateTime on time charts, a name on pies) and its value.
    /// </summary>
    public class ChartItem
    {
        public object ArgumentMember { get; set; }

        public object ValueMember { get; set; }
    }
}
