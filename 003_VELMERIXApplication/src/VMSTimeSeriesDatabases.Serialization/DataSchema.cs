/*
 * The tables a client config describes, each with its field list.
 */
using System.Collections.Generic;

namespace VMSTimeSeriesDatabases.Serialization
{
    public class DataSchema
    {
        public List<DataTable> Tables { get; set; } = new List<DataTable>();
    }
}
