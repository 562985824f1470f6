/*
 * Connection lifecycle callbacks; connected and keep-alive carry Modules, and both disconnect
 * steps carry an int result.
 */
namespace CentralServer.ServerConnection._Details
{
    internal interface IConnectionImplEvents
    {
        void OnConnecting();
        void OnConnected(Modules modules);
        void OnDisconnecting(int result);
        void OnDisconnected(int result);
        void OnKeepAlive(Modules modules);
    }
}
