using System.Collections.Generic;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// The reply to a QueryRequest: the schema of the returned tables and the rows, one chunk per
    /// database file.
    /// </summary>
    public class QueryResponse
    {
        public DataSchema Schema { get; set; }

        public List<DataChunk> DataChunks { get; set; } = new List<DataChunk>();
    }
}
