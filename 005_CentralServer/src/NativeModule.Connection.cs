// The native client library's server connection (ConnectionImpl), over the server stand-in
// (stubs/VMSServer), which runs in this process and is reached by host name. The 12-byte
// ConnectionImpl block holds, at 0, the handle of the connection's state; the connection and its
// refusals are the stand-in's, its state changes reach the Connection's IConnectionImplEvents.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using CentralServer;
using CentralServer.ServerConnection;
using CentralServer.ServerConnection._Details;

internal static partial class NativeModule
{
    private sealed class ConnectionImplState : VMSServer.IConnectionHandler
    {
        internal readonly VMSServer.Connection Connection;

        internal IConnectionImplEvents Events;

        private Modules _modules;

        internal ConnectionImplState(IConnectionImplEvents events)
        {
            Events = events;
            Connection = new VMSServer.Connection(this);
        }

        public void OnConnecting()
        {
            Events?.OnConnecting();
        }

        /// <summary>
        /// A new session's modules (its administration session and audit journal over the server's
        /// session); the ones of an earlier session are torn down.
        /// </summary>
        public unsafe void OnConnected()
        {
            _modules?.Dispose();
            _modules = new Modules();
            IDomain* session = (IDomain*)ToServerPointer<VMSServer.IDomain>(new VMSServer.Domain(Connection));
            _modules.AdminSession = new AdminSession(new DisposeHelper.AdminSessionHandle(session), new System.Collections.Generic.Dictionary<AdminSession.ServerCapability, int>());
            _modules.AuditJournal = new CentralServer.Audit.AuditJournal((ProcessRpcManagedTransport)_modules.AdminSession.GetAuditJournalRpcTransport());
            Events?.OnConnected(_modules);
        }

        public void OnDisconnecting(int result)
        {
            Events?.OnDisconnecting(result);
        }

        public void OnDisconnected(int result)
        {
            Events?.OnDisconnected(result);
            _modules?.Dispose();
            _modules = null;
        }

        public void OnKeepAlive()
        {
            Events?.OnKeepAlive(_modules);
        }

        /// <summary>The administration connection subscribes to no video wall screen.</summary>
        public void OnVideoWallCommand(object[] command)
        {
        }

        /// <summary>The administration connection holds no layouts.</summary>
        public void OnLayoutRemoved(int layoutId)
        {
        }
    }

    /// <summary>A new connection block whose state changes reach events.</summary>
    internal static unsafe ConnectionImpl* CreateConnectionImpl(IConnectionImplEvents events)
    {
        ConnectionImpl* impl = (ConnectionImpl*)Module1.@new(12u);
        *(IntPtr*)impl = GCHandle.ToIntPtr(GCHandle.Alloc(new ConnectionImplState(events)));
        return impl;
    }

    private static unsafe ConnectionImplState GetState(ConnectionImpl* impl)
    {
        return (ConnectionImplState)GCHandle.FromIntPtr(*(IntPtr*)impl).Target;
    }

    /// <summary>Ends a live connection without telling the owner, which is going away.</summary>
    internal static unsafe void DestroyConnectionImpl(ConnectionImpl* impl)
    {
        IntPtr handle = *(IntPtr*)impl;
        if (handle == IntPtr.Zero)
        {
            return;
        }
        ConnectionImplState state = (ConnectionImplState)GCHandle.FromIntPtr(handle).Target;
        state.Events = null;
        state.Connection.Abort();
        GCHandle.FromIntPtr(handle).Free();
        *(IntPtr*)impl = IntPtr.Zero;
    }

    internal static unsafe string ConnectionImplGetHost(ConnectionImpl* impl) => GetState(impl).Connection.Host;

    internal static unsafe void ConnectionImplSetHost(ConnectionImpl* impl, string value) => GetState(impl).Connection.Host = value;

    internal static unsafe string ConnectionImplGetUser(ConnectionImpl* impl) => GetState(impl).Connection.User;

    internal static unsafe void ConnectionImplSetUser(ConnectionImpl* impl, string value) => GetState(impl).Connection.User = value;

    internal static unsafe string ConnectionImplGetPassword(ConnectionImpl* impl) => GetState(impl).Connection.Password;

    internal static unsafe void ConnectionImplSetPassword(ConnectionImpl* impl, string value) => GetState(impl).Connection.Password = value;

    internal static unsafe bool ConnectionImplGetAutoReconnect(ConnectionImpl* impl) => GetState(impl).Connection.AutoReconnect;

    internal static unsafe void ConnectionImplSetAutoReconnect(ConnectionImpl* impl, bool value) => GetState(impl).Connection.AutoReconnect = value;

    /// <summary>The server stand-in authorizes by user and password alone, so it keeps no token.</summary>
    internal static unsafe void ConnectionImplSetAuthToken(ConnectionImpl* impl, string value)
    {
    }

    /// <summary>The outcome reaches the owner's OnConnected, or OnDisconnected with the refusal's code.</summary>
    internal static unsafe void ConnectionImplConnect(ConnectionImpl* impl) => GetState(impl).Connection.Connect();

    internal static unsafe void ConnectionImplDisconnect(ConnectionImpl* impl) => GetState(impl).Connection.Disconnect();

    internal static unsafe void ConnectionImplAbort(ConnectionImpl* impl) => GetState(impl).Connection.Abort();

    internal static unsafe void ConnectionImplForceKeepAlive(ConnectionImpl* impl) => GetState(impl).Connection.ForceKeepAlive();

    /// <summary>The client upgrade the server offers (its first offer: host, package address, version); empty upgrade data when it offers none.</summary>
    internal static unsafe ClientUpgradeData ConnectionImplGetClientUpgradeData(ConnectionImpl* impl)
    {
        VMSServer.Connection connection = GetState(impl).Connection;
        if (connection.Server == null)
        {
            CSException.Throw((int)ServerErrorCode.E_WAIT_CONNECTION);
        }
        object[] offer = ReadServerReply(reply => new VMSServer.Domain(connection).GetEvents(VMSServer.EventList.UpgradeOffers, reply)).Cast<object[]>().FirstOrDefault();
        return offer == null ? new ClientUpgradeData() : new ClientUpgradeData { Host = (string)offer[0], PackageUrl = (string)offer[1], PackageVersion = (string)offer[2] };
    }

    /// <summary>The connected server's version (major and minor words as the native record packs them).</summary>
    internal static unsafe ServerVersionInfo ConnectionImplGetServerVersionInfo(ConnectionImpl* impl)
    {
        VMSServer.Server server = GetState(impl).Connection.Server;
        if (server == null)
        {
            CSException.Throw((int)ServerErrorCode.E_WAIT_CONNECTION);
        }
        VMSServer.VersionSettings version = server.Version;
        return new ServerVersionInfo
        {
            ProductVersion = new Version(version.Major, version.Minor, 0, 0),
            ProductArchitecture = version.Architecture,
            OemName = version.OemName,
            ProductName = version.ProductName
        };
    }
}
