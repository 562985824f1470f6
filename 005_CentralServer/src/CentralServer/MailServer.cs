/*
 * Typed view over a mail server record's configuration block. Text settings are read-only and are
 * copied into new strings on each read. Numeric settings are read and written in place.
 */
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public class MailServer: MailServerDefinitionBase
    {
        public unsafe string Host => new string(m_pData->Config.serverAddress.pString);

        public unsafe int Port
        {
            get { return m_pData->Config.port; }
            set { m_pData->Config.port = value; }
        }

        public unsafe string Username => new string(m_pData->Config.username.pString);

        public unsafe string Sender => new string(m_pData->Config.senderEmail.pString);

        /// <summary>
        /// Stored in the config field named useSSL.
        /// </summary>
        public unsafe MailServerSecurityMode SecurityMode
        {
            get { return m_pData->Config.useSSL; }
            set { m_pData->Config.useSSL = value; }
        }

        public unsafe string Password => new string(m_pData->Config.password.pString);

        /// <summary>
        /// True only when the stored password length is positive.
        /// </summary>
        public unsafe bool IsPasswordSet
        {
          [return: MarshalAs(UnmanagedType.U1)]
          get => m_pData->Config.password.nLenth > 0;
        }

        /// <summary>
        /// Does nothing when the stored length is zero or less. Otherwise it releases the native
        /// password element and sets the length to 0, after which IsPasswordSet reads false.
        /// </summary>
        public unsafe void ResetPassword()
        {
            CPassword* configPassword = &m_pData->Config.password;
            if ((int) configPassword->nLenth <= 0)
              return;
            Module1.ReleaseElement((ElementHandle*)configPassword);
            configPassword->nLenth = 0;
        }

        public unsafe int AgregationTime
        {
            get { return m_pData->Config.aggregationTime; }
            set { m_pData->Config.aggregationTime = value; }
        }

        public unsafe int AgregationCount
        {
            get { return m_pData->Config.aggregationCount; }
            set { m_pData->Config.aggregationCount = value; }
        }
    }
}
