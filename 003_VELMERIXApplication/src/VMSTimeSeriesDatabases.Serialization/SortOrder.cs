/*
 * Gives the time order of returned rows for QueryRequest.TimeSortOrder.
 */
namespace VMSTimeSeriesDatabases.Serialization
{
    public enum SortOrder
    {
        /// <summary>
        /// Being first, this is what an unset TimeSortOrder holds.
        /// </summary>
        Ascending,
        Descending
    }
}
