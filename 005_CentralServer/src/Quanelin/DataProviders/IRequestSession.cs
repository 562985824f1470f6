/*
 * Contract to send a request and to cancel it.
 */
namespace Quanelin.DataProviders
{
    public interface IRequestSession
    {
        void SendRequest();
        void CancelRequest();
    }
}
