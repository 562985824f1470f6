using System.Collections.Generic;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// Joins its operands with one logical operator.
    /// </summary>
    public class GroupNode : Node
    {
        public const string NodeType = "Group";

        public override string Type => NodeType;

        public LogicalOperator LogicalOperator { get; set; }

        public List<Node> Operands { get; } = new List<Node>();
    }
}
