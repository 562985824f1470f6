/*
 * Event data describing a domain connection attempt: the server connected to, the central server,
 * its time zone, an error code and the connecting mode. The constructor fills those five values,
 * while RemoteHost and ServerVersion stay null until they are assigned through their setters after
 * construction.
 */
using System;

using Quanelin.DomainResources;

namespace Quanelin
{
    public class DomainStatusConnectingEventArgs
    {
        /// <summary>
        /// Takes no remote host or version, so handlers reading RemoteHost or ServerVersion get
        /// null unless the raiser sets them afterwards.
        /// </summary>
        public DomainStatusConnectingEventArgs(Server connectedServer, Server centralServer, ITimeZone timeZone, int errorCode, DomainStatusConnectingMode mode)
        {
            m_oConnectedServer = connectedServer;
            m_oCentralServer = centralServer;
            m_oTimeZone = timeZone;
            m_oErrorCode = errorCode;
            m_oMode = mode;
        }

        public Server ConnectedServer
        {
            get { return m_oConnectedServer; }
            set { m_oConnectedServer = value; }
        }

        public Server CentralServer
        {
            get { return m_oCentralServer; }
            set { m_oCentralServer = value; }
        }

        public int ErrorCode
        {
            get { return m_oErrorCode; }
            set { m_oErrorCode = value; }
        }

        public ITimeZone TimeZone
        {
            get { return m_oTimeZone; }
            set { m_oTimeZone = value; }
        }

        public DomainStatusConnectingMode Mode
        {
            get { return m_oMode; }
            set { m_oMode = value; }
        }

        public string RemoteHost
        {
            get { return m_strRemoteHost; }
            set { m_strRemoteHost = value; }
        }

        /// <summary>
        /// Written with the CentralServer namespace prefix because this file imports only System
        /// and Quanelin.DomainResources.
        /// </summary>
        public CentralServer.ServerVersionInfo ServerVersion
        {
            get { return m_oServerVersion; }
            set { m_oServerVersion = value; }
        }

        private Server m_oConnectedServer;
        private Server m_oCentralServer;
        private int m_oErrorCode;
        private ITimeZone m_oTimeZone;
        private DomainStatusConnectingMode m_oMode;
        private string m_strRemoteHost;
        private CentralServer.ServerVersionInfo m_oServerVersion;
    }
}
