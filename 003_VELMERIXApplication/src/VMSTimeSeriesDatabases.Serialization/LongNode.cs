namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// An integer field compared with the value.
    /// </summary>
    public class LongNode : FieldNode
    {
        public const string NodeType = "Long";

        public override string Type => NodeType;

        public long Value { get; set; }

        public NumericOperator Operator { get; set; }
    }
}
