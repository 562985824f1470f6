/*
 * Server connection callbacks through connecting, connection, authorization and disconnection;
 * OnDisconnecting's bool result and the isReconnectionStopped bool cross interop as one byte (U1).
 */
using System.Runtime.InteropServices;
using CentralServer;

namespace VMS
{
    public interface IServerConnectionEventHandler
    {
        void OnConnecting();
        void OnConnected(string remoteHost);
        void OnAuthorized(string remoteHost);

        [return: MarshalAs(UnmanagedType.U1)]
        bool OnDisconnecting(ServerErrorCode errorCode);

        void OnDisconnected(ServerErrorCode errorCode, [MarshalAs(UnmanagedType.U1)] bool isReconnectionStopped);
    }
}
