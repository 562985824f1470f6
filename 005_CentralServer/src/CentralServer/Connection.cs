/*
 * Connection wraps one native connection record and exposes its fields as properties that read and
 * write through the record pointer. Each setter changes the native memory at once, and no managed
 * copy is kept. Its ConnectionBase and NativeConnectionHolder bases allocate that record when the
 * object is built, give it identity, cloning and serialization, and free it on Dispose. After
 * Dispose the pointer is null, so none of these properties can be used. Text fields are read-only
 * here, integer fields are stored as given, and the HTTPS switch and cloud options are mapped
 * between managed types and plain ints.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public class Connection : ConnectionBase
    {
        /// <summary>
        /// The type tag is passed as CSObjectTypes.Connection cast to OBJECT_TYPE, and ObjectType
        /// later casts it back, so the round trip keeps the same number. Base constructors run
        /// first, so the native record is already allocated when this body runs.
        /// </summary>
        public Connection()
            : base((OBJECT_TYPE)CSObjectTypes.Connection)
        {
        }


        /// <summary>
        /// ResourceId and the integer properties below each map to one int field of the record with
        /// no range check, so zero, negatives or out-of-range port numbers are stored unchanged.
        /// </summary>
        public unsafe int ResourceId
        {
            get
            {
                return ((CConnectionData*)m_pData)->ResourceId;
            }
            set
            {
                ((CConnectionData*)m_pData)->ResourceId = value;
            }
        }

        /// <summary>
        /// Copies characters from the fixed buffer up to its first null into a new managed string.
        /// Editing the result does not touch the record, and there is no setter.
        /// </summary>
        public unsafe string Address
        {
            get
            {
                return new string((char*)(((CConnectionData*)m_pData)->Address.m_T));
            }
        }

        public unsafe int NetworkId
        {
            get
            {
                return ((CConnectionData*)m_pData)->NetworkId;
            }
            set
            {
                ((CConnectionData*)m_pData)->NetworkId = value;
            }
        }

        public unsafe int VmsPort
        {
            get
            {
                return ((CConnectionData*)m_pData)->VmsPort;
            }
            set
            {
                ((CConnectionData*)m_pData)->VmsPort = value;
            }
        }

        public unsafe int VmsPortPublic
        {
            get
            {
                return ((CConnectionData*)m_pData)->VmsPortPublic;
            }
            set
            {
                ((CConnectionData*)m_pData)->VmsPortPublic = value;
            }
        }

        public unsafe int RtspPort
        {
            get
            {
                return ((CConnectionData*)m_pData)->RtspPort;
            }
            set
            {
                ((CConnectionData*)m_pData)->RtspPort = value;
            }
        }

        public unsafe int HttpPort
        {
            get
            {
                return ((CConnectionData*)m_pData)->HttpPort;
            }
            set
            {
                ((CConnectionData*)m_pData)->HttpPort = value;
            }
        }

        public unsafe int HttpPortPublic
        {
            get
            {
                return ((CConnectionData*)m_pData)->HttpPortPublic;
            }
            set
            {
                ((CConnectionData*)m_pData)->HttpPortPublic = value;
            }
        }

        public unsafe int HttpsPort
        {
            get
            {
                return ((CConnectionData*)m_pData)->HttpsPort;
            }
            set
            {
                ((CConnectionData*)m_pData)->HttpsPort = value;
            }
        }

        public unsafe int HttpsPortPublic
        {
            get
            {
                return ((CConnectionData*)m_pData)->HttpsPortPublic;
            }
            set
            {
                ((CConnectionData*)m_pData)->HttpsPortPublic = value;
            }
        }

        public unsafe int MulticastMode
        {
            get
            {
                return ((CConnectionData*)m_pData)->MulticastMode;
            }
            set
            {
                ((CConnectionData*)m_pData)->MulticastMode = value;
            }
        }

        public unsafe int SnmpPort
        {
            get
            {
                return ((CConnectionData*)m_pData)->SnmpPort;
            }
            set
            {
                ((CConnectionData*)m_pData)->SnmpPort = value;
            }
        }

        public unsafe string SnmpCommunity
        {
            get
            {
                return new string((char*)(((CConnectionData*)m_pData)->SnmpCommunity.m_T));
            }
        }

        public unsafe int CertId
        {
            get
            {
                return ((CConnectionData*)m_pData)->CertId;
            }
            set
            {
                ((CConnectionData*)m_pData)->CertId = value;
            }
        }

        public unsafe bool EnableHttps
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int result;
                // Any nonzero stored value reads as true, so a stored 5 gives true; writing true
                // back then stores 1.
                if (((CConnectionData*)m_pData)->HttpsEnable == 0)
                    result = 0;
                else
                    result = 1;
                return (byte)result != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int result;
                if (value == false)
                    result = 0;
                else
                    result = 1;
                ((CConnectionData*)m_pData)->HttpsEnable = result;
            }
        }

        /// <summary>
        /// The values are bits so options can be combined: EnablePublicPorts with
        /// EnableReverseConnection is 1 | 4 = 5.
        /// </summary>
        [Flags()]
        public enum CloudConfigurationFlags
        {
            None = 0,
            EnablePublicPorts = 1,
            EnableUpnpMapping = 2,
            EnableReverseConnection = 4
        };

        public unsafe CloudConfigurationFlags CloudFlags
        {
            get
            {
                // The raw int is cast without checking, so bits outside the three named flags
                // survive a get and set unchanged.
                return (CloudConfigurationFlags)((CConnectionData*)m_pData)->CloudFlags;
            }
            set
            {
                ((CConnectionData*)m_pData)->CloudFlags = (int)value;
            }
        }

    }
    }
