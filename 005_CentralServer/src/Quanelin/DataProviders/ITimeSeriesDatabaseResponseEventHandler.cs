/*
 * Callback contract for time-series database responses, extending the general response handler.
 */
namespace Quanelin.DataProviders
{
    public interface ITimeSeriesDatabaseResponseEventHandler: IResponseEventHandler
    {
        void OnResponseReceived(TimeSeriesDatabaseResponseEventArgs args);
    }
}
