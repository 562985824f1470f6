// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace CentralServer
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlConfiguration
    {
        /// <summary>
        /// _pSeverities points at _nSeverities consecutive CSeverity entries of 8 bytes each, so
        /// entry i starts 8 × i bytes in: the third entry (i = 2) begins 16 bytes past the pointer.
        /// With a count of 0, no entry may be read.
        /// </summary>
        [FieldOffset(0)] public CentralServer.CAccessControlConfiguration.CSeverity* _pSeverities;
        /// <summary>
        /// The count is unsigned, so it can't go negative, and it is the only bound this record
        /// gives for walking _pSeverities.
        /// </summary>
        [FieldOffset(4)] public uint _nSeverities;

        [StructLayout(LayoutKind.Explicit)]
        public unsafe partial struct CSeverity
        {
            /// <summary>
            /// CSeverity has no Size, so its two explicit fields make it 8 bytes: the color int at
            /// 0 and the severity int at 4.
            /// </summary>
            [FieldOffset(0)] public int _Color;
            [FieldOffset(4)] public int _Severity;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlData
    {
        /// <summary>
        /// Bytes 0–3 are not named here; the first declared field starts at 4. Explicit layout pins
        /// every field to its offset, so moving one changes which native bytes it reads.
        /// </summary>
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        /// <summary>
        /// Title at 16 leaves bytes 12–15 undeclared. Each char* in these records points at 16-bit
        /// C# chars, one per UTF-16 unit.
        /// </summary>
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        /// <summary>
        /// Bytes 24–27 lie between FolderId and IsEnabled and are not named.
        /// </summary>
        [FieldOffset(28)] public int IsEnabled;
        [FieldOffset(32)] public int ServerId;
        [FieldOffset(36)] public int AccessControlType;
        [FieldOffset(40)] public char* Host;
        [FieldOffset(44)] public int Port;
        [FieldOffset(48)] public char* User;
        /// <summary>
        /// Password is a plain char* here, unlike records that use CPassword. IsPasswordSet at 56
        /// is a separate int.
        /// </summary>
        [FieldOffset(52)] public char* Password;
        [FieldOffset(56)] public int IsPasswordSet;
        [FieldOffset(60)] public char* Parameters;
        [FieldOffset(64)] public int m_Flags;
        /// <summary>
        /// Definitions at 68 is the last declared field, so the record spans at least 72 bytes with
        /// 4-byte pointers.
        /// </summary>
        [FieldOffset(68)] public char* Definitions;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlEntraPassConfigParameters
    {
        [FieldOffset(0)] public char* ConnectedProgramKey;
        /// <summary>
        /// Secure is a single byte at 4, so bytes 5–7 stay undeclared before TempUnlockSeconds at
        /// 8.
        /// </summary>
        [FieldOffset(4)] public byte Secure;
        [FieldOffset(8)] public int TempUnlockSeconds;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlGsfConfigParameters
    {
        [FieldOffset(0)] public char* ApiKey;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlPaxtonConfigParameters
    {
        [FieldOffset(0)] public char* ClientId;
        /// <summary>
        /// HaveSecureConnection is a 4-byte int here, not a byte as Secure is in the EntraPass
        /// parameters.
        /// </summary>
        [FieldOffset(4)] public int HaveSecureConnection;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlSatelIntegraConfigParameters
    {
        [FieldOffset(0)] public char* ControlPanelAddress;
        /// <summary>
        /// Both intervals are unsigned values that follow the address pointer at 0.
        /// </summary>
        [FieldOffset(4)] public uint ConnectionTimeoutInSeconds;
        [FieldOffset(8)] public uint PollIntervalInSeconds;
    }

    public unsafe partial struct CArchiveStatisticData
    {
        /// <summary>An array of records: the first record at 0, the count at 4.</summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public unsafe struct CItems
        {
            /// <summary>
            /// First and Size fill only 8 of the declared 16 bytes. Bytes 8–15 are unnamed, yet
            /// each CItems still takes 16 bytes in the record that holds it.
            /// </summary>
            [FieldOffset(0)] public void* First;
            /// <summary>
            /// Element k lies at First + k × record size. With 28-byte channels in a storage's
            /// Children, the third channel (k = 2) starts 56 bytes in; with 64-byte records in
            /// Streams, the third starts 128 bytes in.
            /// </summary>
            [FieldOffset(4)] public int Size;
        }

        /// <summary>A storage and its 28-byte channel records (Storage walks them).</summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public unsafe partial struct CStorage
        {
            [FieldOffset(0)] public int ErrorCode;
            [FieldOffset(4)] public char* Path;
            /// <summary>
            /// ErrorCode and Path take 4 bytes each and the CItems takes 16, which makes exactly
            /// the declared 24 bytes.
            /// </summary>
            [FieldOffset(8)] public CItems Children;
        }

        /// <summary>A channel of a storage (28 bytes): its texts, then its 64-byte stream records.</summary>
        [StructLayout(LayoutKind.Explicit, Size = 28)]
        public unsafe partial struct CChannel
        {
            [FieldOffset(0)] public char* Id;
            [FieldOffset(4)] public char* Title;
            [FieldOffset(8)] public char* ParentId;
            /// <summary>
            /// Three 4-byte pointers take bytes 0–11, and the 16-byte Streams array fills 12–27,
            /// matching Size 28.
            /// </summary>
            [FieldOffset(12)] public CItems Streams;
        }

        [StructLayout(LayoutKind.Explicit, Size = 64)]
        public unsafe partial struct CStream
        {
            [FieldOffset(0)] public int ErrorCode;
            /// <summary>
            /// Bytes 4–7 after ErrorCode are undeclared; the times are doubles starting at 8.
            /// </summary>
            [FieldOffset(8)] public double BeginTime;
            [FieldOffset(16)] public double EndTime;
            [FieldOffset(24)] public double Duration;
            [FieldOffset(32)] public int SampleCount;
            [FieldOffset(36)] public int Type;
            /// <summary>
            /// DataSize is a double, not an integer. ProtectedDataSize at 56 ends exactly at the
            /// 64-byte size.
            /// </summary>
            [FieldOffset(40)] public double DataSize;
            [FieldOffset(48)] public double ProtectedInterval;
            [FieldOffset(56)] public double ProtectedDataSize;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAuthNotificationData
    {
        /// <summary>
        /// Bytes 0–3 are undeclared. resourceVersion starts 4 bytes after objectId, and
        /// dwProviderType starts 8 bytes after name.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectId objectId;
        [FieldOffset(8)] public int resourceVersion;
        [FieldOffset(12)] public int folerId;
        [FieldOffset(16)] public NativeLists.StringRef name;
        [FieldOffset(24)] public int dwProviderType;
        [FieldOffset(28)] public int dwProviderObjectId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAutoBackupConfigurationData
    {
        [FieldOffset(0)] public int LastError;
        /// <summary>
        /// LastTime and NextTime are doubles at 8 and 16, which leaves bytes 4–7 after LastError
        /// undeclared.
        /// </summary>
        [FieldOffset(8)] public double LastTime;
        [FieldOffset(16)] public double NextTime;
        [FieldOffset(24)] public int HistoryDepth;
        [FieldOffset(28)] public int Interval;
        [FieldOffset(32)] public int PreferredTime;
        [FieldOffset(36)] public char* Directory;
        [FieldOffset(40)] public int FileGroups;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CBackupFileData
    {
        [FieldOffset(0)] public char* Path;
        [FieldOffset(4)] public char* NameInArchive;
        [FieldOffset(8)] public int Group;
        [FieldOffset(12)] public int Type;
        /// <summary>
        /// Size is a 64-bit long at 16 and WriteTime a 64-bit unsigned value at 32, each taking 8
        /// bytes; Crc32 at 28 is unsigned 32-bit.
        /// </summary>
        [FieldOffset(16)] public long Size;
        [FieldOffset(24)] public int Error;
        [FieldOffset(28)] public uint Crc32;
        [FieldOffset(32)] public ulong WriteTime;
        /// <summary>
        /// Version at 40 ends the declared fields, so the record spans at least 44 bytes.
        /// </summary>
        [FieldOffset(40)] public int Version;
    }

    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe partial struct CBackupResultData
    {
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public unsafe struct CFiles
        {
            /// <summary>
            /// pData and First share offset 0, so both name the one pointer to the file records and
            /// a write through either changes both. Size at 4 is the count, and bytes 8–15 are
            /// unnamed.
            /// </summary>
            [FieldOffset(0)] public void* pData;
            [FieldOffset(0)] public void* First;
            [FieldOffset(4)] public int Size;
        }

        [FieldOffset(0)] public int Error;
        [FieldOffset(4)] public char* Path;
        [FieldOffset(8)] public char* OriginalPath;
        /// <summary>
        /// Timestamp is a double at 16, which leaves bytes 12–15 after OriginalPath undeclared.
        /// </summary>
        [FieldOffset(16)] public double Timestamp;
        /// <summary>
        /// The 16-byte Files array fills bytes 24–39, so ServerName follows directly at 40.
        /// </summary>
        [FieldOffset(24)] public CentralServer.CBackupResultData.CFiles Files;
        [FieldOffset(40)] public char* ServerName;
        [FieldOffset(44)] public char* Description;
        [FieldOffset(48)] public int ProductType;
        [FieldOffset(52)] public int OemCode;
        /// <summary>
        /// Version at 56 is a text pointer, unlike the int Version of CBackupFileData. Bytes 60–63
        /// of the 64 are unnamed.
        /// </summary>
        [FieldOffset(56)] public char* Version;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CConnectionData
    {
        /// <summary>
        /// Bytes 0–3 are undeclared. After Address and SnmpCommunity the next field starts only 4
        /// bytes later, whereas CAuthNotificationData leaves 8 bytes after its StringRef.
        /// </summary>
        [FieldOffset(4)] public int ResourceId;
        [FieldOffset(8)] public int NetworkId;
        [FieldOffset(12)] public int CertId;
        [FieldOffset(16)] public NativeLists.StringRef Address;
        [FieldOffset(20)] public int VmsPort;
        [FieldOffset(24)] public int VmsPortPublic;
        [FieldOffset(28)] public int HttpPort;
        [FieldOffset(32)] public int HttpPortPublic;
        /// <summary>
        /// Each port is paired with a public counterpart in the next slot, from VmsPort at 20 and
        /// VmsPortPublic at 24 through HttpsPort at 40 and HttpsPortPublic at 44.
        /// </summary>
        [FieldOffset(36)] public int HttpsEnable;
        [FieldOffset(40)] public int HttpsPort;
        [FieldOffset(44)] public int HttpsPortPublic;
        [FieldOffset(48)] public int RtspPort;
        [FieldOffset(52)] public NativeLists.StringRef SnmpCommunity;
        [FieldOffset(56)] public int SnmpPort;
        [FieldOffset(60)] public int MulticastMode;
        /// <summary>
        /// CloudFlags at 64 is the last declared field, giving a record of at least 68 bytes.
        /// </summary>
        [FieldOffset(64)] public int CloudFlags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDataSourceData
    {
        /// <summary>
        /// Here the slot at 4 is m_nId and the one at 8 is m_nDbVersionId, the reverse of the
        /// naming in CAccessControlData.
        /// </summary>
        [FieldOffset(4)] public int m_nId;
        [FieldOffset(8)] public int m_nDbVersionId;
        [FieldOffset(12)] public int m_nFolderId;
        /// <summary>
        /// m_pstrTitle at 16 and m_enType at 24 leave bytes 12–15 and 20–23 undeclared.
        /// </summary>
        [FieldOffset(16)] public char* m_pstrTitle;
        [FieldOffset(24)] public int m_enType;
        [FieldOffset(28)] public int m_bEnabled;
        [FieldOffset(32)] public int m_nProfileId;
        [FieldOffset(36)] public int m_nServerId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDataSourceEventParameters
    {
        [FieldOffset(0)] public char* Text;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDataSourceNetworkConfigData
    {
        /// <summary>
        /// The record is three 4-byte slots, 0 to 11, with the pointer in the middle at 4; the
        /// names stand as given.
        /// </summary>
        [FieldOffset(0)] public int DataByteSize_ListenMode;
        [FieldOffset(4)] public char* DataFirstByte_Address;
        [FieldOffset(8)] public int DataByteSize_Port;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDataSourceProfileData
    {
        /// <summary>
        /// Same offsets as CDataSourceData through m_enType at 24, followed here by m_nDatabaseId
        /// at 28.
        /// </summary>
        [FieldOffset(4)] public int m_nId;
        [FieldOffset(8)] public int m_nDbVersionId;
        [FieldOffset(12)] public int m_nFolderId;
        [FieldOffset(16)] public char* m_pstrTitle;
        [FieldOffset(24)] public int m_enType;
        [FieldOffset(28)] public int m_nDatabaseId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDataSourceProfilePosConfigData
    {
        [FieldOffset(0)] public char* m_pstrLineSeparator;
        [FieldOffset(4)] public int m_nCharacterSet;
        [FieldOffset(8)] public int m_nFlags;
        /// <summary>
        /// m_nRulesCount is unsigned and goes with m_ptstrRules at 16, which is typed ushort*, so
        /// it reads 16-bit units rather than char.
        /// </summary>
        [FieldOffset(12)] public uint m_nRulesCount;
        [FieldOffset(16)] public ushort* m_ptstrRules;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDeviceData
    {
        /// <summary>
        /// Bytes 0–3 and 8–23 are undeclared, so dwParentID comes 20 bytes after dwID.
        /// </summary>
        [FieldOffset(4)] public int dwID;
        [FieldOffset(24)] public int dwParentID;
        [FieldOffset(28)] public int guidTypeID;
        /// <summary>
        /// dwConfigFlags is unsigned, so a set top bit reads as a large positive value, not a
        /// negative one.
        /// </summary>
        [FieldOffset(32)] public uint dwConfigFlags;
        [FieldOffset(36)] public int nPort;
        /// <summary>
        /// The pointers at 40, 48, 52, 60 and 80 leave bytes 44–47, 56–59 and 64–79 undeclared.
        /// </summary>
        [FieldOffset(40)] public char* sHost;
        [FieldOffset(48)] public char* sUsername;
        [FieldOffset(52)] public char* sPassword;
        [FieldOffset(60)] public char* sParameters;
        [FieldOffset(80)] public char* sHardwareID;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CEventScheduleData
    {
        /// <summary>
        /// Only Id at 4 and UserCalendarId at 24 are named. The rest of the start of the record is
        /// reached through GetResConstTitleStringsHeader.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(24)] public int UserCalendarId;

        /// <summary>The resource part the record starts with (version, folder, title).</summary>
        public ref CentralServer.CResourceData GetResConstTitleStringsHeader()
        {
            // fixed pins this record and takes its address, and the address is then read as a
            // CResourceData starting at byte 0. Reads and writes through the returned ref touch
            // this record's own bytes.
            fixed (CEventScheduleData* p = &this)
            {
                return ref *(CentralServer.CResourceData*)p;
            }
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CEventScheduleItemData
    {
        /// <summary>
        /// Unlike CEventScheduleData, this item names byte 0 (Id) and has no undeclared head;
        /// TimeFrom and TimeTo are ints at 12 and 16.
        /// </summary>
        [FieldOffset(0)] public int Id;
        [FieldOffset(4)] public int ResourceId;
        [FieldOffset(8)] public int Status;
        [FieldOffset(12)] public int TimeFrom;
        [FieldOffset(16)] public int TimeTo;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CExternalEventParameters
    {
        [FieldOffset(0)] public char* EventID;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CExternalServiceReportConfigData
    {
        public unsafe struct CArray
        {
            /// <summary>
            /// CArray has no StructLayout, so its four fields lie in order: with 4-byte pointers,
            /// ptr is at 0, count at 4, maxCount at 8 and growBy at 12, 16 bytes in all.
            /// </summary>
            public void* ptr;
            public int count;
            public int maxCount;
            public int growBy;
        }

        /// <summary>
        /// externalServices spans bytes 48–63, so additionalDataFormular begins right after it at
        /// 64. Bytes 0–47 are undeclared.
        /// </summary>
        [FieldOffset(48)] public CentralServer.CExternalServiceReportConfigData.CArray externalServices;
        [FieldOffset(64)] public char* additionalDataFormular;

        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public unsafe partial struct CItem
        {
            /// <summary>
            /// serviceId and name take bytes 0–7 and the 16-byte targets array takes 8–23, matching
            /// Size 24.
            /// </summary>
            [FieldOffset(0)] public int serviceId;
            [FieldOffset(4)] public char* name;
            [FieldOffset(8)] public CentralServer.CExternalServiceReportConfigData.CArray targets;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CGenericStatus
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public unsafe struct CProblems
        {
            /// <summary>
            /// CStatusProblem is 12 bytes, so problem k starts 12 × k bytes past aProblemList: the
            /// third (k = 2) starts at 24. nCount bounds the walk, and with 0 nothing is read.
            /// </summary>
            [FieldOffset(0)] public CentralServer.CStatusProblem* aProblemList;
            [FieldOffset(4)] public int nCount;
        }

        [FieldOffset(0)] public int nId;
        /// <summary>
        /// dTime is a double at 8, which leaves bytes 4–7 after nId undeclared; the 8-byte
        /// sProblems follows at 16.
        /// </summary>
        [FieldOffset(8)] public double dTime;
        [FieldOffset(16)] public CGenericStatus.CProblems sProblems;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CHttpsCertificateData
    {
        /// <summary>
        /// Bytes 0–3 and 20–23 are undeclared; the id is at 4 and the version at 8.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(24)] public HttpsVariantData Values;
        /// <summary>
        /// Password is an 8-byte CPassword at 28–35, so KeyLength at 44 leaves 36–43 undeclared,
        /// and CertLength at 56 leaves 48–55 undeclared.
        /// </summary>
        [FieldOffset(28)] public CentralServer.CPassword Password;
        [FieldOffset(44)] public uint KeyLength;
        [FieldOffset(56)] public uint CertLength;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CIndicatorStatusData
    {
        [FieldOffset(0)] public int nId;
        [FieldOffset(4)] public int nState;
        [FieldOffset(8)] public char* sStateTitle;
        /// <summary>
        /// dTime at 16 starts right after clrColor with no gap, and bConnected at 24 is an int, not
        /// a byte.
        /// </summary>
        [FieldOffset(12)] public int clrColor;
        [FieldOffset(16)] public double dTime;
        [FieldOffset(24)] public int bConnected;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CLayoutData
    {
        /// <summary>
        /// ObjectHeader gets bytes 4–11 before FolderId at 12. Title at 16 and the grid at 24 and
        /// 28 leave 20–23 undeclared.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectHeader ObjectHeader;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(24)] public int Columns;
        [FieldOffset(28)] public int Rows;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CLayoutTemplateData
    {
        /// <summary>
        /// Same offsets as CLayoutData field for field, so the same reads serve both records.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectHeader ObjectHeader;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(24)] public int Columns;
        [FieldOffset(28)] public int Rows;
    }

    /// <summary>A layout view port (72 bytes); its parameters are a map of ids to texts at 44 (DeleteLayoutViewPort).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 72)]
    public unsafe partial struct CLayoutViewPortData
    {
        /// <summary>
        /// m_IsLocked is an int at 4, and the four doubles follow at 8, 16, 24 and 32.
        /// </summary>
        [FieldOffset(0)] public int m_ObjectId;
        [FieldOffset(4)] public int m_IsLocked;
        [FieldOffset(8)] public double m_dbX;
        [FieldOffset(16)] public double m_dbY;
        [FieldOffset(24)] public double m_dbWidth;
        [FieldOffset(32)] public double m_dbHeigth;
        /// <summary>
        /// Bytes 40–43 are undeclared; _DomainParams at 44 may use up to the 28 bytes left before
        /// the 72-byte end.
        /// </summary>
        [FieldOffset(44)] public NativeLists.NodeList _DomainParams;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CNameIdentifierPairData
    {
        /// <summary>
        /// title comes at 0 and id at 4, the reverse of the records that put the id first.
        /// </summary>
        [FieldOffset(0)] public char* title;
        [FieldOffset(4)] public char* id;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct COAuth2AuthProviderData
    {
        /// <summary>
        /// Bytes 0–3 are undeclared. Same offsets as CAuthNotificationData up to name at 16; the
        /// provider settings run from 24, and six text pointers fill 44–67.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectId objectId;
        [FieldOffset(8)] public int resourceVersion;
        [FieldOffset(12)] public int folerId;
        [FieldOffset(16)] public NativeLists.StringRef name;
        [FieldOffset(24)] public int ProviderType;
        [FieldOffset(28)] public int GrantType;
        [FieldOffset(32)] public int Status;
        [FieldOffset(36)] public int ProviderFlags;
        [FieldOffset(40)] public int TokenExpirationTimeSeconds;
        [FieldOffset(44)] public char* CallbackUrl;
        [FieldOffset(48)] public char* AuthUrl;
        [FieldOffset(52)] public char* AccessTokenUrl;
        [FieldOffset(56)] public char* ClientId;
        /// <summary>
        /// ClientSecret is a plain char*, not a CPassword.
        /// </summary>
        [FieldOffset(60)] public char* ClientSecret;
        [FieldOffset(64)] public char* Scope;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CObjectData
    {
        /// <summary>
        /// VmsObjectHeader, starting at 4, is the only declared field; bytes 0–3 are undeclared.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CVmsObjectHeader VmsObjectHeader;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct COpcClientConfigData
    {
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        /// <summary>
        /// ServerId and Values share offset 24 and name the same 4 bytes, so setting one changes
        /// the other.
        /// </summary>
        [FieldOffset(24)] public int ServerId;
        [FieldOffset(24)] public int Values;
        [FieldOffset(28)] public int Enabled;
        /// <summary>
        /// Bytes 32–35 lie undeclared between Enabled and Host.
        /// </summary>
        [FieldOffset(36)] public char* Host;
        [FieldOffset(40)] public char* ProgId;
        [FieldOffset(44)] public char* User;
        /// <summary>
        /// Password, an 8-byte CPassword, occupies bytes 48–55.
        /// </summary>
        [FieldOffset(48)] public CentralServer.CPassword Password;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct COpcClientStatusData
    {
        [FieldOffset(0)] public int nId;
        [FieldOffset(4)] public int bConnected;
        [FieldOffset(8)] public int nLastError;
        [FieldOffset(12)] public int nLastEventError;
        /// <summary>
        /// sLastErrorText at 16 leaves bytes 20–23 undeclared before the double dtTime at 24.
        /// </summary>
        [FieldOffset(16)] public char* sLastErrorText;
        [FieldOffset(24)] public double dtTime;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct CPassword
    {
        /// <summary>
        /// m_sTxt, pszPassword and pString all overlay the one slot at 0, so they read the same
        /// pointer. Size 8 keeps each CPassword at 8 bytes inside the records that hold it.
        /// </summary>
        [FieldOffset(0)] public NativeLists.StringRef m_sTxt;
        [FieldOffset(0)] public char* pszPassword;
        [FieldOffset(0)] public char* pString;
        /// <summary>
        /// nSize, nLenth, iPasswordLength and m_nPasswordFlag overlay the one int at 4, so all four
        /// always hold the same value.
        /// </summary>
        [FieldOffset(4)] public int nSize;
        [FieldOffset(4)] public int nLenth;
        [FieldOffset(4)] public int iPasswordLength;
        [FieldOffset(4)] public int m_nPasswordFlag;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CPermissionData
    {
        /// <summary>
        /// Every field is an int, from byte 0 to byte 35, with no gaps.
        /// </summary>
        [FieldOffset(0)] public int dwID;
        [FieldOffset(4)] public int RecipientId;
        [FieldOffset(8)] public int ResourceId;
        /// <summary>
        /// The removed, added and plain flags each come as a pair of ints, at 12/16, 20/24 and
        /// 28/32.
        /// </summary>
        [FieldOffset(12)] public int RemovedFlags1;
        [FieldOffset(16)] public int RemovedFlags2;
        [FieldOffset(20)] public int AddedFlags1;
        [FieldOffset(24)] public int AddedFlags2;
        [FieldOffset(28)] public int Flags1;
        [FieldOffset(32)] public int Flags2;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CRecordingDiskStatusData
    {
        /// <summary>
        /// Bytes 12–15 are undeclared before the double at 16, and 52–55 before the doubles that
        /// start at 56.
        /// </summary>
        [FieldOffset(0)] public char* szPath;
        [FieldOffset(4)] public int nStorageId;
        [FieldOffset(8)] public int nErrorCode;
        [FieldOffset(16)] public double dtLastAvailabilityTime;
        [FieldOffset(24)] public int nTotalSpaceMB;
        [FieldOffset(28)] public int nFreeSpaceMB;
        [FieldOffset(32)] public int Bool_bEncryptionEnabled;
        [FieldOffset(36)] public int nUsedSpaceMB;
        [FieldOffset(40)] public int nQuotaMB;
        [FieldOffset(44)] public uint nMaxRecordingLagPastMinuteMs;
        [FieldOffset(48)] public uint nMaxRecordingLagPastDayMs;
        [FieldOffset(56)] public double dDiskQueueLength;
        [FieldOffset(64)] public double dAvgSecRead;
        [FieldOffset(72)] public double dAvgSecWrite;
        [FieldOffset(80)] public double dDiskTransfersSec;
        [FieldOffset(88)] public double dDiskWriteBytesSec;
        [FieldOffset(96)] public double dDiskReadBytesSec;
        [FieldOffset(104)] public double dDiskActiveTimePct;
        /// <summary>
        /// nDiskClusterSizeBytes at 112 is the last declared field, so the record spans at least
        /// 116 bytes.
        /// </summary>
        [FieldOffset(112)] public uint nDiskClusterSizeBytes;
    }

    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public unsafe partial struct CRecordingStreamStatusData
    {
        [FieldOffset(0)] public int RecordingError;
        [FieldOffset(4)] public int RecordingStatus;
        [FieldOffset(8)] public int nRecordingStorageId;
        /// <summary>
        /// szRecordingStorageDir at 16 leaves bytes 12–15 undeclared; LastRecordingTime is a double
        /// at 24.
        /// </summary>
        [FieldOffset(16)] public char* szRecordingStorageDir;
        [FieldOffset(24)] public double LastRecordingTime;
        /// <summary>
        /// nPrerecordingTimeMs ends at 36, so bytes 36–39 of the declared 40 are unnamed.
        /// </summary>
        [FieldOffset(32)] public int nPrerecordingTimeMs;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CRelationData
    {
        /// <summary>
        /// Four ints at 0, 4, 8 and 12 with no gaps.
        /// </summary>
        [FieldOffset(0)] public int ID;
        [FieldOffset(4)] public int Version;
        [FieldOffset(8)] public int ParentId;
        [FieldOffset(12)] public int ChildId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CReportConfigData
    {
        /// <summary>
        /// Bytes 0–3, 20–23 and 36–39 are undeclared; m_nId, m_nDbVersionId and m_nFolderId sit at
        /// 4, 8 and 12.
        /// </summary>
        [FieldOffset(4)] public int m_nId;
        [FieldOffset(8)] public int m_nDbVersionId;
        [FieldOffset(12)] public int m_nFolderId;
        [FieldOffset(16)] public char* m_pstrTitle;
        [FieldOffset(24)] public int m_nReportType;
        [FieldOffset(28)] public int m_bAuto;
        [FieldOffset(32)] public int m_nMailServerId;
        [FieldOffset(40)] public char* m_pstrEMail;
        [FieldOffset(44)] public int m_nDateRange;
        [FieldOffset(48)] public int m_nExecutionInterval;
        /// <summary>
        /// m_pstrReportParameters at 52 is the last declared field, so the record spans at least 56
        /// bytes.
        /// </summary>
        [FieldOffset(52)] public char* m_pstrReportParameters;
    }

    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct CReportConfigDataBase
    {
        /// <summary>
        /// weekdays and gi are ints at 0 and 4. The double times start at 8 and 16, and six ints
        /// fill 24–47 up to the declared 48 bytes.
        /// </summary>
        [FieldOffset(0)] public int weekdays;
        [FieldOffset(4)] public int gi;
        [FieldOffset(8)] public double fromTime;
        [FieldOffset(16)] public double toTime;
        [FieldOffset(24)] public int chartType;
        [FieldOffset(28)] public int valueType;
        [FieldOffset(32)] public int pieGroupType;
        [FieldOffset(36)] public int sumCounters;
        [FieldOffset(40)] public int fileType;
        [FieldOffset(44)] public int showLabels;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CReportStatusData
    {
        /// <summary>
        /// Bytes 12–15 are undeclared before the doubles at 16 and 24; sErrorText follows at 32.
        /// </summary>
        [FieldOffset(0)] public int nReportId;
        [FieldOffset(4)] public int eStatus;
        [FieldOffset(8)] public int nErrorCode;
        [FieldOffset(16)] public double dExecutionTime;
        [FieldOffset(24)] public double dNextExecutionTime;
        [FieldOffset(32)] public char* sErrorText;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CScheduledPermissionData
    {
        /// <summary>
        /// fTimeFrom and fTimeTo are doubles at 24 and 32, which leaves bytes 20–23 undeclared.
        /// dwFlags2 at 40 comes before dwFlags at 44.
        /// </summary>
        [FieldOffset(4)] public int dwID;
        [FieldOffset(8)] public int dwObjectVersion;
        [FieldOffset(12)] public int nRecipientId;
        [FieldOffset(16)] public int nResourceId;
        [FieldOffset(24)] public double fTimeFrom;
        [FieldOffset(32)] public double fTimeTo;
        [FieldOffset(40)] public int dwFlags2;
        [FieldOffset(44)] public int dwFlags;
    }

    /// <summary>A visual layout (24 bytes) followed by the switch delay at 24 (CopySequenceLayoutArray).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public unsafe partial struct CSequenceLayoutData
    {
        /// <summary>
        /// Columns/ColumnCount and Rows/RowCount are pairs of names for the ints at 0 and 4, so
        /// both names of a pair always read the same value. Bytes 8–23 are unnamed here.
        /// </summary>
        [FieldOffset(0)] public int Columns;
        [FieldOffset(0)] public int ColumnCount;
        [FieldOffset(4)] public int Rows;
        [FieldOffset(4)] public int RowCount;
        /// <summary>
        /// SwitchDelayMs and delay overlay the same 4 bytes, one unsigned and one signed. A stored
        /// 3000000000 reads as 3000000000 through SwitchDelayMs but as -1294967296 through delay
        /// (3000000000 - 4294967296).
        /// </summary>
        [FieldOffset(24)] public uint SwitchDelayMs;
        [FieldOffset(24)] public int delay;
    }

    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe partial struct CServerDirectoryKeyData
    {
        /// <summary>
        /// Bytes 0–3 are undeclared; ServerId, DirectoryId and Id fill 4–15.
        /// </summary>
        [FieldOffset(4)] public int ServerId;
        [FieldOffset(8)] public int DirectoryId;
        [FieldOffset(12)] public int Id;
        /// <summary>
        /// Key is a 16-byte _GUID spanning 16–31, which leaves 32–35 undeclared before the 8-byte
        /// Password at 36–43. Time at 48 leaves 44–47 undeclared and ends at 56, so 56–63 are
        /// unnamed.
        /// </summary>
        [FieldOffset(16)] public _GUID Key;
        [FieldOffset(36)] public CentralServer.CPassword Password;
        [FieldOffset(48)] public double Time;
    }

    /// <summary>
    /// A server's performance status (40 bytes): the time at 0, the error code at 8 and the map of
    /// counter types to values at 12, as InitPerformanceStatus and ReleaseServerPerformanceStatus
    /// reach them.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public unsafe partial struct CServerPerformanceStatusData
    {
        [FieldOffset(0)] public double dTime;
        [FieldOffset(8)] public int nErrorCode;
        /// <summary>
        /// nErrorCode follows dTime directly at 8, and m_Values at 12 may use up to the 28 bytes
        /// before the declared 40-byte end.
        /// </summary>
        [FieldOffset(12)] public DoubleMap m_Values;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CServerStatusData
    {
        /// <summary>
        /// Twelve fields run from 0 to 47 with no gaps: eleven ints, then the message text pointer
        /// at 44.
        /// </summary>
        [FieldOffset(0)] public int m_nObjectId;
        [FieldOffset(4)] public int m_ConnectionCode;
        [FieldOffset(8)] public int m_nProductVersionMinor;
        /// <summary>
        /// For both versions minor comes before major: minor at 8 and major at 12, target minor at
        /// 16 and target major at 20.
        /// </summary>
        [FieldOffset(12)] public int m_nProductVersionMajor;
        [FieldOffset(16)] public int m_nTargetVersionMinor;
        [FieldOffset(20)] public int m_nTargetVersionMajor;
        [FieldOffset(24)] public int m_nArchitecture;
        [FieldOffset(28)] public int m_nState;
        [FieldOffset(32)] public int m_nStateResult;
        [FieldOffset(36)] public int m_nProgress;
        [FieldOffset(40)] public int m_nRemoteResultCode;
        [FieldOffset(44)] public char* m_pstrRemoteMessageText;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CServerStorageData
    {
        /// <summary>
        /// The record starts with a whole CResourceData at 0, so a pointer to it can be read as a
        /// pointer to that resource part.
        /// </summary>
        [FieldOffset(0)] public CentralServer.CResourceData m_Base;
    }

    /// <summary>44 bytes, as CopySharedChannelData copies it: five ints, the configuration VARIANT at 24, an int at 40.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 44)]
    public unsafe partial struct CSharedChannelData
    {
        /// <summary>
        /// Bytes 0–3 are undeclared; m_enType is a SharedChannelType enum in the 4-byte slot at 8.
        /// </summary>
        [FieldOffset(4)] public int m_nId;
        [FieldOffset(8)] public SharedChannelType m_enType;
        [FieldOffset(12)] public int m_bEnabled;
        [FieldOffset(16)] public int m_nSourceId;
        [FieldOffset(20)] public int m_bUseSubstream;
        /// <summary>
        /// m_Config starts at 24. With the 16-byte VARIANT of a 32-bit process it ends at 40, where
        /// the unnamed int takes 40–43.
        /// </summary>
        [FieldOffset(24)] public tagVARIANT m_Config;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CShowMessageParameters
    {
        [FieldOffset(0)] public char* m_pstrText;
        [FieldOffset(4)] public int m_nFlags;
        [FieldOffset(8)] public int m_nAudioId;
    }

    /// <summary>Channel source record: resource ids at 8/20/32/60/68/76/84/144/148 as MatchesSourceId compares them (the parent at 32, GetSourceId), the VARIANT form from 40.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSourceData
    {
        /// <summary>
        /// Title at 12 and SourceGuid and DataId at 24 and 28 are text pointers placed among the
        /// int ids.
        /// </summary>
        [FieldOffset(0)] public int DataChannelId;
        [FieldOffset(4)] public int Enable;
        [FieldOffset(8)] public int MainStorage;
        [FieldOffset(12)] public char* Title;
        [FieldOffset(16)] public int ServerId;
        [FieldOffset(20)] public int RecordingGroup;
        [FieldOffset(24)] public char* SourceGuid;
        [FieldOffset(28)] public char* DataId;
        [FieldOffset(32)] public int ParentId;
        [FieldOffset(36)] public int FolderID;
        [FieldOffset(40)] public int ResourceVersion;
        /// <summary>
        /// VariantData starts at the same byte as ResourceVersion, so the int at 40 is also the
        /// first 4 bytes of VariantData, and writing either changes the other.
        /// </summary>
        [FieldOffset(40)] public ChannelVariantData VariantData;
        [FieldOffset(44)] public int Index;
        [FieldOffset(48)] public char* IndexData;
        [FieldOffset(52)] public int MDMode;
        [FieldOffset(56)] public int MDMinimalFrameInterval;
        [FieldOffset(60)] public int SubstreamRecordingGroupId;
        [FieldOffset(64)] public int MDUseLowResolutionStream;
        [FieldOffset(68)] public int EdgeStreamRecordingGroupId;
        [FieldOffset(72)] public int MDSensitivity;
        [FieldOffset(76)] public int SubStreamStorageId;
        [FieldOffset(80)] public int VideoAnalyticsEnabled;
        [FieldOffset(84)] public int EdgeStreamStorageId;
        [FieldOffset(88)] public int ChannelFlags;
        [FieldOffset(92)] public char* VideoAnalyticsConfig;
        [FieldOffset(96)] public int UseNewEngine;
        [FieldOffset(100)] public int SubStreamStorageStreamTypes;
        [FieldOffset(104)] public int SelectedVideoAnalyticsEngines;
        [FieldOffset(108)] public int VideoLostTime;
        /// <summary>
        /// PosOverlayH is a double at 112, apart from PosOverlayX, PosOverlayY and PosOverlayW at
        /// 152, 160 and 168.
        /// </summary>
        [FieldOffset(112)] public double PosOverlayH;
        [FieldOffset(120)] public char* ConfigurationData;
        [FieldOffset(124)] public int ReplicationChannelId;
        [FieldOffset(128)] public int DeviceModelId;
        [FieldOffset(132)] public int PosOverlayLineCount;
        [FieldOffset(136)] public int PosOverlayLineTimeout;
        [FieldOffset(140)] public int PosOverlayArgbColor;
        [FieldOffset(144)] public int AudioSourceId;
        [FieldOffset(148)] public int DataSourceId;
        [FieldOffset(152)] public double PosOverlayX;
        [FieldOffset(160)] public double PosOverlayY;
        [FieldOffset(168)] public double PosOverlayW;
        [FieldOffset(176)] public int DewarpType;
        [FieldOffset(180)] public int DewarpMountType;
        [FieldOffset(184)] public int DewarpLensType;
        /// <summary>
        /// DewarpH at 192 leaves bytes 188–191 undeclared after DewarpLensType; DewarpX, DewarpY
        /// and DewarpW follow at 200, 208 and 216.
        /// </summary>
        [FieldOffset(192)] public double DewarpH;
        [FieldOffset(200)] public double DewarpX;
        [FieldOffset(208)] public double DewarpY;
        [FieldOffset(216)] public double DewarpW;
        /// <summary>
        /// DeviceChannelId at 224 is the last declared field, so the record spans at least 228
        /// bytes.
        /// </summary>
        [FieldOffset(224)] public int DeviceChannelId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSourceItemData
    {
        /// <summary>
        /// Like CServerStorageData, this record opens with a whole CResourceData at 0 and names
        /// nothing else.
        /// </summary>
        [FieldOffset(0)] public CentralServer.CResourceData m_Base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe partial struct CStatusProblem
    {
        /// <summary>
        /// Bytes 0–3 of each 12-byte problem are undeclared; nError is at 4 and sErrorText at 8.
        /// </summary>
        [FieldOffset(4)] public int nError;
        [FieldOffset(8)] public char* sErrorText;
    }

    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct CStreamNotificationData
    {
        /// <summary>
        /// nSubstreamId sits at 4 and dTime is a double at 8. szInfo at 16 leaves bytes 20–23 of
        /// the 24 unnamed.
        /// </summary>
        [FieldOffset(0)] public int nError;
        [FieldOffset(4)] public int nSubstreamId;
        [FieldOffset(8)] public double dTime;
        [FieldOffset(16)] public char* szInfo;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSubjectFrData
    {
        /// <summary>
        /// Same offsets as CSubjectLprData field for field. Bytes 0–3 are undeclared;
        /// resourceVersion starts 4 bytes after objectId, and guid 8 bytes after name.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectId objectId;
        [FieldOffset(8)] public int resourceVersion;
        [FieldOffset(12)] public int folerId;
        [FieldOffset(16)] public NativeLists.StringRef name;
        [FieldOffset(24)] public char* guid;
        [FieldOffset(28)] public char* pattern;
        [FieldOffset(32)] public int argbColor;
        [FieldOffset(36)] public int Flags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSubjectLprData
    {
        /// <summary>
        /// Laid out exactly like CSubjectFrData, so the same offsets serve both records.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectId objectId;
        [FieldOffset(8)] public int resourceVersion;
        [FieldOffset(12)] public int folerId;
        [FieldOffset(16)] public NativeLists.StringRef name;
        [FieldOffset(24)] public char* guid;
        [FieldOffset(28)] public char* pattern;
        [FieldOffset(32)] public int argbColor;
        [FieldOffset(36)] public int Flags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CTagsMatchedParameters
    {
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public unsafe struct CTagArray
        {
            /// <summary>
            /// pData and the unsigned size fill bytes 0–7 of the declared 16.
            /// </summary>
            [FieldOffset(0)] public void* pData;
            [FieldOffset(4)] public uint size;
        }

        [FieldOffset(0)] public int Mode;
        /// <summary>
        /// TagArray at 4 spans its full 16 bytes, 4–19, so Flags follows at 20.
        /// </summary>
        [FieldOffset(4)] public CTagsMatchedParameters.CTagArray TagArray;
        [FieldOffset(20)] public int Flags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CTimeSeriesDatabaseData
    {
        /// <summary>
        /// The objectId, resourceVersion, folerId and name slots sit at 4, 8, 12 and 16. Status at
        /// 24 and systemId at 32 leave bytes 28–31 undeclared.
        /// </summary>
        [FieldOffset(4)] public CentralServer.CResourceData.CObjectId objectId;
        [FieldOffset(8)] public int resourceVersion;
        [FieldOffset(12)] public int folerId;
        [FieldOffset(16)] public NativeLists.StringRef name;
        [FieldOffset(24)] public int Status;
        [FieldOffset(32)] public char* systemId;
        [FieldOffset(36)] public char* clientConfig;
        [FieldOffset(40)] public char* config;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CUserData
    {
        /// <summary>
        /// Bytes 0–23 are undeclared. Password, an 8-byte CPassword at 28–35, comes 4 bytes after
        /// LoginName and right before FullName at 36.
        /// </summary>
        [FieldOffset(24)] public NativeLists.StringRef LoginName;
        [FieldOffset(28)] public CentralServer.CPassword Password;
        [FieldOffset(36)] public NativeLists.StringRef FullName;
        [FieldOffset(40)] public NativeLists.StringRef EMail;
        [FieldOffset(44)] public NativeLists.StringRef PhoneNumber;
        [FieldOffset(48)] public NativeLists.StringRef SecurityId;
        [FieldOffset(52)] public int UserEnabled;
        [FieldOffset(56)] public int UserExternallyDisabled;
        [FieldOffset(60)] public NativeLists.StringRef ResetToken;
        [FieldOffset(64)] public int UserType;
        [FieldOffset(68)] public int PTZPriority;
        [FieldOffset(72)] public int PtzPriorityTimeout;
        [FieldOffset(76)] public int Flags;
        /// <summary>
        /// ExpirationDate and LockExpirationDate are doubles at 80 and 88; Policies follows at 96.
        /// </summary>
        [FieldOffset(80)] public double ExpirationDate;
        [FieldOffset(88)] public double LockExpirationDate;
        [FieldOffset(96)] public CUserPoliciesData Policies;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CUserProfileData
    {
        /// <summary>
        /// The record opens with a whole CResourceData at 0 and names nothing else.
        /// </summary>
        [FieldOffset(0)] public CentralServer.CResourceData m_Base;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CVideoWallData
    {
        /// <summary>
        /// Only the grid is named. RowCount at 28 comes before ColumnCount at 32, the reverse of
        /// CVisualLayoutData.
        /// </summary>
        [FieldOffset(28)] public int RowCount;
        [FieldOffset(32)] public int ColumnCount;
    }

    /// <summary>
    /// A video wall's screen (56 bytes, VideoWallScreen): its id, title and place, then its layout
    /// sequences in the array at 40.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 56)]
    public unsafe partial struct CVideoWallScreenData
    {
        /// <summary>
        /// Id and the Title pointer take bytes 0–7, and the four doubles X, Y, Width and Height
        /// fill 8–39.
        /// </summary>
        [FieldOffset(0)] public int Id;
        [FieldOffset(4)] public char* Title;
        [FieldOffset(8)] public double X;
        [FieldOffset(16)] public double Y;
        [FieldOffset(24)] public double Width;
        [FieldOffset(32)] public double Height;
    }

    /// <summary>Grid size, then the 72-byte view ports in the array at 8 (its count at 12).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct CVisualLayoutData
    {
        /// <summary>
        /// Columns/ColumnCount at 0 and Rows/RowCount at 4 are each two names for one int, so both
        /// names of a pair always agree.
        /// </summary>
        [FieldOffset(0)] public int Columns;
        [FieldOffset(0)] public int ColumnCount;
        [FieldOffset(4)] public int Rows;
        [FieldOffset(4)] public int RowCount;
        /// <summary>
        /// ViewPorts spans bytes 8–23. View port k lies 72 × k bytes past the first element, so the
        /// fourth (k = 3) starts 216 bytes in.
        /// </summary>
        [FieldOffset(8)] public NativeLists.LayoutViewPortArray ViewPorts;
    }

    // Records the wrappers read at fixed offsets, which their VARIANT form fills (Module1.Variant.cs).
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CVariableData
    {
        /// <summary>
        /// CVariableData, CVcaCounterData, CSoftwareCounterData, CTagData and CControlPanelData
        /// share one header: the version at 4, the id at 8, the title at 16 and the folder at 20.
        /// Bytes 0–3, 12–15 and 24–27 are undeclared.
        /// </summary>
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int ParentId;
        /// <summary>
        /// VariableType at 32 and ValueType at 48 are separate ints; the three text pointers fill
        /// 36–47.
        /// </summary>
        [FieldOffset(32)] public int VariableType;
        [FieldOffset(36)] public char* VariableToken;
        [FieldOffset(40)] public char* VariableName;
        [FieldOffset(44)] public char* VariableDataId;
        [FieldOffset(48)] public int ValueType;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CVcaCounterData
    {
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int ParentId;
        /// <summary>
        /// After ParentId at 28, the two text pointers at 32 and 36 end the declared fields.
        /// </summary>
        [FieldOffset(32)] public char* VcaCounterToken;
        [FieldOffset(36)] public char* VcaCounterName;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CBinaryData
    {
        /// <summary>
        /// Bytes 0–3 are undeclared; Id, ResourceId and the Name pointer fill 4–15.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceId;
        [FieldOffset(12)] public char* Name;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CSoftwareCounterData
    {
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int ServerId;
        /// <summary>
        /// ResetValue, AutoResetValueLimit and CounterFlags are ints at 32, 36 and 40, after
        /// ServerId at 28.
        /// </summary>
        [FieldOffset(32)] public int ResetValue;
        [FieldOffset(36)] public int AutoResetValueLimit;
        [FieldOffset(40)] public int CounterFlags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CTagData
    {
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int ArgbColor;
        [FieldOffset(32)] public char* Guid;
        [FieldOffset(36)] public int Flags;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CControlPanelItemData
    {
        /// <summary>
        /// Every field from 4 to 39 is named with no gaps: the ids first, then ItemId, Title, Type,
        /// IconData and Index.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ObjectVersion;
        [FieldOffset(12)] public int ControlPanelId;
        [FieldOffset(16)] public int ResourceId;
        [FieldOffset(20)] public char* ItemId;
        [FieldOffset(24)] public char* Title;
        [FieldOffset(28)] public int Type;
        [FieldOffset(32)] public char* IconData;
        [FieldOffset(36)] public int Index;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CControlPanelData
    {
        /// <summary>
        /// Same header as CVariableData. PanelType at 36 and the UiData pointer at 40 follow
        /// IsEnabled and ServerId.
        /// </summary>
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int IsEnabled;
        [FieldOffset(32)] public int ServerId;
        [FieldOffset(36)] public int PanelType;
        [FieldOffset(40)] public char* UiData;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CExternalDatabaseData
    {
        /// <summary>
        /// Bytes 0–3 and 8–11 are undeclared. Unlike most of these records, Title sits at 24, after
        /// Configuration at 20.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(12)] public int Type;
        [FieldOffset(16)] public int IsEnabled;
        [FieldOffset(20)] public char* Configuration;
        [FieldOffset(24)] public char* Title;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CQuickAccessItemData
    {
        /// <summary>
        /// Bytes 0–3 and 8–11 are undeclared; ResourceId at 12 comes before the QuickAccessId
        /// pointer at 16.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(12)] public int ResourceId;
        [FieldOffset(16)] public char* QuickAccessId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CResourceIconData
    {
        /// <summary>
        /// ResourceId follows Id directly at 8, and bytes 12–15 are undeclared before IconData at
        /// 16.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(8)] public int ResourceId;
        [FieldOffset(16)] public char* IconData;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct COnvifServerChannelData
    {
        /// <summary>
        /// Bytes 0–3 and 8–11 are undeclared; ParentId and ChannelId sit at 12 and 16.
        /// </summary>
        [FieldOffset(4)] public int Id;
        [FieldOffset(12)] public int ParentId;
        [FieldOffset(16)] public int ChannelId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct COnvifServerData
    {
        /// <summary>
        /// Only the shared header is named: version at 4, id at 8, title at 16 and folder at 20.
        /// </summary>
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CGsmModemData
    {
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int ServerId;
        /// <summary>
        /// IsEnabled is one byte at 32, so bytes 33–55 are undeclared before SmsEncoding at 56 and
        /// SmsMode at 60.
        /// </summary>
        [FieldOffset(32)] public byte IsEnabled;
        [FieldOffset(56)] public int SmsEncoding;
        [FieldOffset(60)] public int SmsMode;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CMqttClientData
    {
        [FieldOffset(4)] public int ResourceVersion;
        [FieldOffset(8)] public int Id;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int FolderId;
        [FieldOffset(28)] public int ServerId;
        /// <summary>
        /// IsEnabled is one byte at 32, so bytes 33–35 are undeclared before BrokerHost at 36.
        /// </summary>
        [FieldOffset(32)] public byte IsEnabled;
        [FieldOffset(36)] public char* BrokerHost;
        [FieldOffset(40)] public int BrokerPort;
        [FieldOffset(44)] public char* Username;
        /// <summary>
        /// Password is a plain char* at 48, not a CPassword.
        /// </summary>
        [FieldOffset(48)] public char* Password;
        [FieldOffset(52)] public char* Cert;
        [FieldOffset(56)] public int SslProtocolVersion;
        [FieldOffset(60)] public char* ClientName;
        [FieldOffset(64)] public int ProtocolVersion;
        [FieldOffset(68)] public int KeepAliveSeconds;
        /// <summary>
        /// CleanSession is one byte at 92, which leaves bytes 72–91 undeclared after
        /// KeepAliveSeconds.
        /// </summary>
        [FieldOffset(92)] public byte CleanSession;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CResourceFolderRelationData
    {
        /// <summary>
        /// Bytes 0–7 are undeclared; FolderId and ResourceId follow ObjectVersion at 12 and 16.
        /// </summary>
        [FieldOffset(8)] public int ObjectVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public int ResourceId;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CUserFolderRelationData
    {
        /// <summary>
        /// Only ObjectVersion at 8 is named, at the same offset as in CResourceFolderRelationData.
        /// </summary>
        [FieldOffset(8)] public int ObjectVersion;
    }
}
