namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// A condition on the value of one field, named by its id.
    /// </summary>
    public abstract class FieldNode : Node
    {
        public string FieldId { get; set; }
    }
}
