/*
 * Event data for a domain disconnect: an error code, whether the connection was stopped, and the
 * same connecting mode type used when connecting, all set by the constructor.
 */
namespace Quanelin
{
    public class DomainStatusDisconnectingEventArgs
    {
        public DomainStatusDisconnectingEventArgs(int errorCode, bool connectionStopped, DomainStatusConnectingMode mode)
        {
            m_bConnectionStopped = connectionStopped;
            m_oErrorCode = errorCode;
            m_oMode = mode;
        }

        public int ErrorCode
        {
            get { return m_oErrorCode; }
            set { m_oErrorCode = value; }
        }

        public bool ConnectionStopped
        {
            get { return m_bConnectionStopped; }
            set { m_bConnectionStopped = value; }
        }

        public DomainStatusConnectingMode Mode
        {
            get { return m_oMode; }
            set { m_oMode = value; }
        }

        private bool m_bConnectionStopped;
        private int m_oErrorCode;
        /// <summary>
        /// Has no access modifier, so it is private by default like the other two fields.
        /// </summary>
        DomainStatusConnectingMode m_oMode;
    }
}
