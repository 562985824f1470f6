using System;

namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// A search in a time-series database: the query tree, the time range and how many rows to
    /// return in which order. Without DatabaseFileId every database file is searched.
    /// </summary>
    public class QueryRequest
    {
        public Node QueryRoot { get; set; }

        public string DatabaseFileId { get; set; }

        public bool RequestDetails { get; set; }

        public DateTime? MinTime { get; set; }

        public DateTime? MaxTime { get; set; }

        public SortOrder TimeSortOrder { get; set; }

        public int MaxCount { get; set; }
    }
}
