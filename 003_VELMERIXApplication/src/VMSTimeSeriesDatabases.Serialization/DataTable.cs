/*
 * A schema table; DataChunk keys its rows by Name and orders each row's values as in Fields.
 */
using System.Collections.Generic;

namespace VMSTimeSeriesDatabases.Serialization
{
    public class DataTable
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public List<DataField> Fields { get; set; } = new List<DataField>();
    }
}
