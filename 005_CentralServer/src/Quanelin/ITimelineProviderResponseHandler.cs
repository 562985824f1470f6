/*
 * Timeline provider callbacks for responses and for connection status changes.
 */
namespace Quanelin
{
    public interface ITimelineProviderResponseHandler
    {
        void OnResponseReceived(TimelineProviderResponseArgs args);
        void OnConnectionStatusChanged(TimelineProviderConnectionArgs args);
    }
}
