using Newtonsoft.Json;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// One node of a query tree. The JSON form names the node kind in "Type", so a tree saved
    /// with Serializer.Serialize reads back as the same node classes.
    /// </summary>
    [JsonConverter(typeof(NodeJsonConverter))]
    public abstract class Node
    {
        public abstract string Type { get; }
    }
}
