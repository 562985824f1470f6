/*
 * Callbacks for a data request's progress, responses, errors and completion, each with its own
 * args type.
 */
using Quanelin.DomainResources;

namespace Quanelin.DataProviders
{
    public interface IResponseEventHandler
    {
        void OnProgressChanged(double progress);
        void OnResponseReceived(ResponseEventArgs args);
        void OnErrorReceived(ErrorEventArgs args);
        void OnCompleted(CompletedEventArgs args);
    }
}
