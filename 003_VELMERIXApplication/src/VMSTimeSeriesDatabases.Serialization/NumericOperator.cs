/*
 * Declares the numeric comparison operators; Equals is the only member.
 */
namespace VMSTimeSeriesDatabases.Serialization
{
    public enum NumericOperator
    {
        Equals
    }
}
