namespace Quanelin.DataProviders
{
    /// <summary>
    /// Represents the response object that is specific to TimeSeriesDatabase data provider.
    /// </summary>
    public class TimeSeriesDatabaseResponse : Response
    {
        /// <summary>
        /// Response data.
        /// </summary>
        public string ResponseJson { get; set; } = null;
    }


}
