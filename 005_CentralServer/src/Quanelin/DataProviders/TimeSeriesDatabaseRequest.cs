namespace Quanelin.DataProviders
{
    /// <summary>
    /// Represents the request object that is specific to TimeSeriesDatabase data provider.
    /// </summary>
    public class TimeSeriesDatabaseRequest : Request
    {
        /// <summary>
        /// Request data.
        /// </summary>
        public string RequestJson { get; set; } = null;
    }

}
