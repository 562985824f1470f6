/*
 * Callback delivering an access control event search response.
 */
namespace Quanelin
{
    public interface IManagedAccessControlEventReaderHandler
    {
        void OnSearchCompleted(SearchAccessControlEventResponse response);
    }
}
