namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// One column of a table. System fields are the ones the database itself keeps (ids, times,
    /// data channel); the others are defined by the data source.
    /// </summary>
    public class DataField
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public bool IsSystem { get; set; }
    }
}
