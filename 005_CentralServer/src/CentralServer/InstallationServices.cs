/*
 * Holds installation and version information about servers. InstallationServerStatus is filled
 * either by the caller or by an internal constructor that unpacks a native status struct,
 * rebuilding each version from two packed 32-bit values. InstallationStatus gathers several of
 * these statuses in a list. ServerVersionInfo unpacks a product version the same way, alongside
 * the architecture and two names.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
    /// <summary>
    /// This class represents installation status of server
    /// </summary>
    public class InstallationServerStatus
    {
        private int nObjectId;

        private int nConnectionResult;

        private Version productVersion;

        private Version targetVersion;

        private int nArchitecture;

        private InstallationStates eInstalationState;

        private int nInstalationStateResult;

        private int nInstallationProgress;

        private int nRemoteResultCode;

        private string strRemoteResultMessage;

        /// <summary>
        /// Object identifier
        /// </summary>
        public int ObjectId
        {
            get
            {
                return nObjectId;
            }
            set
            {
                nObjectId = value;
            }
        }

        /// <summary>
        /// Connection result
        /// </summary>
        public int ConnectionResult
        {
            get
            {
                return nConnectionResult;
            }
            set
            {
                nConnectionResult = value;
            }
        }

        /// <summary>
        /// Product version
        /// </summary>
        public Version ProductVersion
        {
            get
            {
                return productVersion;
            }
            set
            {
                productVersion = value;
            }
        }

        /// <summary>
        /// Target version
        /// </summary>
        public Version TargetVersion
        {
            get
            {
                return targetVersion;
            }
            set
            {
                targetVersion = value;
            }
        }

        /// <summary>
        /// Product architecture
        /// </summary>
        public int ProductArchitecture
        {
            get
            {
                return nArchitecture;
            }
            set
            {
                nArchitecture = value;
            }
        }

        /// <summary>
        /// Installation state of server
        /// </summary>
        public InstallationStates InstalationState
        {
            get
            {
                return eInstalationState;
            }
            set
            {
                eInstalationState = value;
            }
        }

        /// <summary>
        /// Result of installation state
        /// </summary>
        public int InstalationStateResult
        {
            get
            {
                return nInstalationStateResult;
            }
            set
            {
                nInstalationStateResult = value;
            }
        }

        /// <summary>
        /// Progress in percent
        /// </summary>
        public int Progress
        {
            get
            {
                return nInstallationProgress;
            }
            set
            {
                nInstallationProgress = value;
            }
        }

        /// <summary>
        /// Last result sent from server side
        /// </summary>
        public int RemoteResultCode
        {
            get
            {
                return nRemoteResultCode;
            }
            set
            {
                nRemoteResultCode = value;
            }
        }

        /// <summary>
        /// Last message sent from server side
        /// </summary>
        public string RemoteMessageText
        {
            get
            {
                return strRemoteResultMessage;
            }
            set
            {
                strRemoteResultMessage = value;
            }
        }

        /// <summary>
        /// Gets description for object error state
        /// </summary>
        /// <param name="code"></param>
        public static string GetErrorMessage(int code)
        {
            // Code 1 short-circuits to an empty string without a lookup; every other code,
            // including 0 and negatives, is passed to CSException.GetErrorMessage.
            if (code == 1)
            {
                return "";
            }

            return CSException.GetErrorMessage(code);
        }

        /// <summary>
        /// Copies every field from the native struct, decoding the two version numbers and turning
        /// the remote message pointer into a managed string.
        /// </summary>
        internal unsafe InstallationServerStatus(Installation.CServerStatusData* Data)
        {
            nObjectId = Data->m_nObjectId;
            nConnectionResult = Data->m_ConnectionCode;
            int nMinor = Data->m_nProductVersionMinor;
            int nMajor = Data->m_nProductVersionMajor;
            // Each 32-bit value carries two 16-bit parts, high half first: a major value of
            // 0x00050003 and a minor value of 0x00020007 give 5.3.2.7. If the high bit of either
            // value is set, the right shift keeps the sign, the part comes out negative and the
            // Version constructor throws ArgumentOutOfRangeException.
            productVersion = new Version(nMajor >> 16, nMajor & 0xFFFF, nMinor >> 16, nMinor & 0xFFFF);
            int nMinor2 = Data->m_nTargetVersionMinor;
            int nMajor2 = Data->m_nTargetVersionMajor;
            // The target version uses the same packing as the product version.
            targetVersion = new Version(nMajor2 >> 16, nMajor2 & 0xFFFF, nMinor2 >> 16, nMinor2 & 0xFFFF);
            nArchitecture = Data->m_nArchitecture;
            // The raw state number is cast without a check, so a value outside InstallationStates
            // is kept as it is.
            eInstalationState = (InstallationStates)Data->m_nState;
            nInstalationStateResult = Data->m_nStateResult;
            nInstallationProgress = Data->m_nProgress;
            nRemoteResultCode = Data->m_nRemoteResultCode;
            char* pstrRemoteMessageText = Data->m_pstrRemoteMessageText;
            strRemoteResultMessage = new string(pstrRemoteMessageText);
        }

        /// <summary>
        /// Both versions start as a 0.0 Version instead of null, so callers can read them before
        /// any assignment; the other numbers are zero and the message is null.
        /// </summary>
        public InstallationServerStatus()
        {
            productVersion = new Version();
            targetVersion = new Version();
        }
    }

    /// <summary>
    /// This class represents installation status of servers
    /// </summary>
    public class InstallationStatus
    {
        /// <summary>
        /// Starts as an empty list; the setter replaces it, and a null assignment is stored as it
        /// is.
        /// </summary>
        private List<InstallationServerStatus> vectorStatuses;

        public List<InstallationServerStatus> ServerStatuses
        {
            get
            {
                return vectorStatuses;
            }
            set
            {
                vectorStatuses = value;
            }
        }

        public InstallationStatus()
        {
            vectorStatuses = new List<InstallationServerStatus>();
        }
    }

    /// <summary>
    /// Version details for one server, with the product version packed and unpacked the same way as
    /// in InstallationServerStatus.
    /// </summary>
    public class ServerVersionInfo
    {
        private Version productVersion;

        private int architecture;

        private string strOemName;

        private string strProductName;

        public string OemName
        {
            get
            {
                return strOemName;
            }
            set
            {
                strOemName = value;
            }
        }

        public string ProductName
        {
            get
            {
                return strProductName;
            }
            set
            {
                strProductName = value;
            }
        }

        public Version ProductVersion
        {
            get
            {
                return productVersion;
            }
            set
            {
                productVersion = value;
            }
        }

        public int ProductArchitecture
        {
            get
            {
                return architecture;
            }
            set
            {
                architecture = value;
            }
        }

        internal unsafe ServerVersionInfo(CProductVersionInfoEx* Data)
        {
            int nMinor = Data->m_nProductVersionMinor;
            int nMajor = Data->m_nProductVersionMajor;
            // Example: a major value of 0x000A0001 with a minor value of 0 gives Version 10.1.0.0.
            productVersion = new Version(nMajor >> 16, nMajor & 65535, nMinor >> 16, nMinor & 65535);
            architecture = Data->m_nArchitecture;
            char* pstrOemName = Data->m_pstrOemName;
            strOemName = new string(pstrOemName);
            char* pstrProductName = Data->m_pstrProductName;
            strProductName = new string(pstrProductName);
        }

        /// <summary>
        /// ProductVersion starts as 0.0, while OemName and ProductName stay null until assigned,
        /// unlike in the native constructor, which turns a null pointer into an empty string.
        /// </summary>
        public ServerVersionInfo()
        {
            productVersion = new Version();
        }
    }
}
