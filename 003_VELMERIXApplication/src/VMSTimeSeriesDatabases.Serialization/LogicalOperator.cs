/*
 * How a GroupNode joins its operands: all must hold, or any.
 */
namespace VMSTimeSeriesDatabases.Serialization
{
    public enum LogicalOperator
    {
        And,
        Or
    }
}
