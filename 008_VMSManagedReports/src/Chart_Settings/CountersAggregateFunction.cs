/*
 * How counter values are aggregated; Count is the only member.
 */
namespace VMSManagedReports.Chart_Settings
{
    public enum CountersAggregateFunction
    {
        Count
    }
}
