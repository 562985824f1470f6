using System.Collections.Generic;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// The rows of one database file, per table name. The values of a row line up with the
    /// fields of its table in the schema.
    /// </summary>
    public class DataChunk
    {
        public string DatabaseFileId { get; set; }

        public Dictionary<string, List<object[]>> Data { get; set; } = new Dictionary<string, List<object[]>>();
    }
}
