namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// A text field that contains the value.
    /// </summary>
    public class TextNode : FieldNode
    {
        public const string NodeType = "Text";

        public override string Type => NodeType;

        public string Value { get; set; }
    }
}
