namespace VMSTimeSeriesDatabases.Serialization
{
    /// <summary>
    /// The configuration a time-series database data provider publishes for its clients.
    /// </summary>
    public class ClientConfig
    {
        public int Version { get; set; }

        public DataSchema DataSchema { get; set; }
    }
}
