// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlActionParameters
{
    /// <summary>
    /// Each of the parameter records below starts at offset 0 with no resource part in front. A
    /// one-int record like this one is read through a pointer to the native parameter block, so
    /// only the four bytes at 0 matter.
    /// </summary>
    [FieldOffset(0)] public int Code;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlAxisDoorControllerConfigParameters
{
    [FieldOffset(0)] public int SyncIntervalInSeconds;
    /// <summary>
    /// A C# bool takes one byte, so only the byte at 4 is read. Any bytes after it are not mapped.
    /// </summary>
    [FieldOffset(4)] public bool SecureConnection;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlDoorActionParameters
{
    [FieldOffset(0)] public int code;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlFeenicsConfigParameters
{
    /// <summary>
    /// The two text pointers and the int are packed back to back at 0, 4 and 8, with no gaps
    /// between the slots.
    /// </summary>
    [FieldOffset(0)] public char* Instance;
    [FieldOffset(4)] public char* BaseEndpoint;
    [FieldOffset(8)] public int IncludeChildren;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlGallagherConfigParameters
{
    [FieldOffset(0)] public char* ApiKey;
    [FieldOffset(4)] public char* actionConfigJson;
    [FieldOffset(8)] public int IntegrationLicense;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlGenericAdapterConfigParameters
{
    /// <summary>
    /// Here Secure is a one-byte bool at 0, and TempUnlockSeconds begins at 4. The inner-range
    /// record below keeps its flag as a raw byte at 8 instead, and its next int starts at 12.
    /// </summary>
    [FieldOffset(0)] public bool Secure;
    [FieldOffset(4)] public int TempUnlockSeconds;
    [FieldOffset(8)] public int ConnectionTimeoutSeconds;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlInnerRangeConfigParameters
{
    [FieldOffset(0)] public char* ApiKey;
    [FieldOffset(4)] public char* PathPrefix;
    /// <summary>
    /// Secure is a plain byte rather than a bool, so callers see the stored number itself. The
    /// three bytes from 9 to 11 are skipped before TempUnlockSeconds.
    /// </summary>
    [FieldOffset(8)] public byte Secure;
    [FieldOffset(12)] public int TempUnlockSeconds;
    [FieldOffset(16)] public int ConnectionTimeoutSeconds;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlNedapConfigParameters
{
    [FieldOffset(0)] public int SoapPort;
    [FieldOffset(4)] public int SearchPageSize;
    [FieldOffset(8)] public int CommandTimeoutInSeconds;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAccessControlRiscoLightSysConfigParameters
{
    [FieldOffset(0)] public char* RemoteAccessCode;
    [FieldOffset(4)] public char* RemoteId;
    [FieldOffset(8)] public int CommandTimeoutInSeconds;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CAuthConfiguration
{
    /// <summary>
    /// bEnabled and bSkipForLocalAddress are full four-byte ints, unlike the one-byte bool slots in
    /// other records here. Callers test them against zero.
    /// </summary>
    [FieldOffset(0)] public int bEnabled;
    [FieldOffset(4)] public int tmTokenExpiration;
    [FieldOffset(8)] public int tmCodeExpiration;
    [FieldOffset(12)] public int tmNextCodeInterval;
    [FieldOffset(16)] public int bSkipForLocalAddress;
    [FieldOffset(20)] public char* szSubjectTemplate;
    [FieldOffset(24)] public char* szBodyTemplate;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CCloudServiceConfiguration
{
    [FieldOffset(0)] public char* szApiKey;
    [FieldOffset(4)] public char* szApiSecretKey;
    [FieldOffset(8)] public char* szUserData;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CCreateBookmarkParameters
{
    /// <summary>
    /// Two text pointers come first, then four ints from 8 to 20. m_nTimeOffest keeps its spelling
    /// as declared.
    /// </summary>
    [FieldOffset(0)] public char* m_pstrTitle;
    [FieldOffset(4)] public char* m_pstrDescription;
    [FieldOffset(8)] public int m_nRequestTimeout;
    [FieldOffset(12)] public int m_nFlags;
    [FieldOffset(16)] public int m_nSeverity;
    [FieldOffset(20)] public int m_nTimeOffest;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CD2D1RectF
{
    /// <summary>
    /// These are four floats of four bytes each, 16 bytes in all. CRectF further down holds the
    /// same four edges as doubles over 32 bytes.
    /// </summary>
    [FieldOffset(0)] public float left;
    [FieldOffset(4)] public float top;
    [FieldOffset(8)] public float right;
    [FieldOffset(12)] public float bottom;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CDeviceHealthStatusData
{
    [FieldOffset(0)] public int nConfigurationUpdateResult;
    [FieldOffset(4)] public int nResourceId;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CEventConditionData
{
    [FieldOffset(4)] public int Id;
    [FieldOffset(24)] public int ServerId;
    [FieldOffset(28)] public int DefaultState;
    [FieldOffset(32)] public int SaveState;

    /// <summary>The resource part the record starts with (version, folder, title).</summary>
    public ref CentralServer.CResourceData GetResConstTitleStringsHeader()
    {
        // fixed pins the struct so its address can be taken. The method then reinterprets that
        // address as the resource part.
        fixed (CEventConditionData* p = &this)
        {
            // The cast makes no copy: the returned ref points at the same bytes as Id and
            // ServerId. A write through it changes this record.
            return ref *(CentralServer.CResourceData*)p;
        }
    }
}

[StructLayout(LayoutKind.Explicit, Size = 8)]
public unsafe partial struct CIdentifierTitlePairData
{
    /// <summary>
    /// The int and the x86 pointer are four bytes each, so Size 8 is the stride between consecutive
    /// pairs in an array.
    /// </summary>
    [FieldOffset(0)] public int id;
    [FieldOffset(4)] public char* title;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CMapData
{
    /// <summary>
    /// id and mapTable share offset 4, so writing one changes the other. The version at 8, the
    /// folder at 12 and the name at 16 match CRecordingScheduleData and CUserCalendarData.
    /// </summary>
    [FieldOffset(4)] public int id;
    [FieldOffset(4)] public int mapTable;
    [FieldOffset(8)] public int mVersion;
    [FieldOffset(12)] public int folder_id;
    [FieldOffset(16)] public char* name;
    /// <summary>
    /// Offset 20 is not mapped. The map-specific data starts at 24.
    /// </summary>
    [FieldOffset(24)] public int bkimageId;
    [FieldOffset(28)] public char* ui_data;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CMapItemData
{
    /// <summary>
    /// This is the same shape as CMapData: two names for the int at 4, then item fields up to the
    /// text pointer at 28.
    /// </summary>
    [FieldOffset(4)] public int id;
    [FieldOffset(4)] public int mapItem;
    [FieldOffset(8)] public int resourceId;
    [FieldOffset(12)] public int type;
    [FieldOffset(16)] public int trackable;
    [FieldOffset(20)] public int linkedResourceId;
    [FieldOffset(24)] public int linkedResourceId2;
    [FieldOffset(28)] public char* ui_data;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CNetworkData
{
    /// <summary>
    /// FolderId starts at 12, so the object header can span at most the eight bytes from 4 to 11
    /// without overlapping it.
    /// </summary>
    [FieldOffset(4)] public CentralServer.CResourceData.CObjectHeader ObjectHeader;
    [FieldOffset(12)] public int FolderId;
    [FieldOffset(16)] public char* Title;
    [FieldOffset(24)] public int CertId;
    [FieldOffset(28)] public char* PublicIp;
    [FieldOffset(32)] public char* LocalMask;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CRecordingGroupData
{
    [FieldOffset(4)] public int RecordingGroupId;
    [FieldOffset(8)] public int ResourceVersion;
    [FieldOffset(12)] public int FolderID;
    [FieldOffset(16)] public char* Title;
    /// <summary>
    /// RecordingProfileId starts at 48, which leaves the 24 bytes from 24 to 47 for the variant
    /// data.
    /// </summary>
    [FieldOffset(24)] public ConfigVariantData2 VariantData;
    [FieldOffset(48)] public int RecordingProfileId;
    [FieldOffset(52)] public int ScheduleId;
    [FieldOffset(56)] public int PrerecordingTime;
    /// <summary>
    /// The int at 56 ends at 60. Offset 60 is skipped so that both doubles start on eight-byte
    /// boundaries, at 64 and 72.
    /// </summary>
    [FieldOffset(64)] public double MaxDuration;
    [FieldOffset(72)] public double MaxAmount;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CRecordingProfileData
{
    [FieldOffset(4)] public int RecordingProfId;
    [FieldOffset(8)] public int ResourceVersion;
    [FieldOffset(12)] public int FolderID;
    [FieldOffset(16)] public char* Title;
    [FieldOffset(24)] public ProfileVariantData VariantData;
    /// <summary>
    /// VideoRecording reads the first four bytes of the same memory as VariantData, so the two
    /// views always change together.
    /// </summary>
    [FieldOffset(24)] public int VideoRecording;
    [FieldOffset(32)] public double VideoFrameLimit;
    [FieldOffset(40)] public double AlertVideoFrameLimit;
    [FieldOffset(48)] public int AudioRecording;
    [FieldOffset(52)] public int AudioRecordingFlags;
    [FieldOffset(56)] public int VideoMotionRecording;
    [FieldOffset(60)] public int EventRecording;
    [FieldOffset(64)] public int VideoMetaRecording;
    [FieldOffset(68)] public int PostAlertInterval;
    [FieldOffset(72)] public int AlertOnMotion;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CRecordingScheduleData
{
    /// <summary>
    /// As in CMapData, id and recordingScheduleTable are one int at 4, followed by the version,
    /// folder and name slots.
    /// </summary>
    [FieldOffset(4)] public int id;
    [FieldOffset(4)] public int recordingScheduleTable;
    [FieldOffset(8)] public int mVersion;
    [FieldOffset(12)] public int folder_id;
    [FieldOffset(16)] public char* name;
    [FieldOffset(24)] public int UserCalendarId;
    [FieldOffset(28)] public int ServerRule;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CRecordingScheduleItemData
{
    /// <summary>
    /// The schedule item has no resource part, so its overlapping id names sit at 0 rather than at
    /// 4.
    /// </summary>
    [FieldOffset(0)] public int id;
    [FieldOffset(0)] public int recordingScheduleItemTable;
    [FieldOffset(4)] public int resourceId;
    [FieldOffset(8)] public int time;
    [FieldOffset(12)] public int recordingProfileResourceId;
    [FieldOffset(16)] public int type;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CRecordingServerConnectionEventParameter
{
    [FieldOffset(0)] public int OnConnect;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CRectF
{
    [FieldOffset(0)] public double left;
    [FieldOffset(8)] public double top;
    [FieldOffset(16)] public double right;
    [FieldOffset(24)] public double bottom;
    /// <summary>
    /// The capitalised names alias the lower-case ones: Width is the same double as right, and
    /// Height the same as bottom. For example, with left 10 and right 110 stored, Width also reads
    /// 110.
    /// </summary>
    [FieldOffset(0)] public double Left;
    [FieldOffset(8)] public double Top;
    [FieldOffset(16)] public double Width;
    [FieldOffset(24)] public double Height;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CServer
{
    /// <summary>
    /// This struct has no explicit layout, so it is sequential. Its four ints and one pointer take
    /// 20 bytes on x86, and 248 + 20 gives the 268 where MDnsServer starts.
    /// </summary>
    public unsafe struct CSyslogServer
    {
        public int nMode;
        public int nProtocol;
        public int nPort;
        public int nFormat;
        public char* Host;
    }

    public unsafe struct CMDnsServer
    {
        /// <summary>
        /// The enum has no stated base type, so it is an int and takes four bytes at 268.
        /// </summary>
        public tServerConfigurationMode nMode;
    }

    /// <summary>
    /// The fields are declared out of offset order, and only the FieldOffset values decide
    /// placement. Offset 12 is not mapped.
    /// </summary>
    [FieldOffset(0)] public char* ip;
    [FieldOffset(40)] public int nPasswordSize;
    /// <summary>
    /// CMailServerData.CConfig leaves eight bytes for a CPassword, text then length. If it fills
    /// them here too, nPasswordSize at 40 reads its length half.
    /// </summary>
    [FieldOffset(36)] public CentralServer.CPassword password;
    [FieldOffset(16)] public tServerSyncMode eSyncMode;
    [FieldOffset(20)] public int nFailoverClusterId;
    [FieldOffset(24)] public int nFailoverServerId;
    [FieldOffset(28)] public int nFailoverTimeout;
    [FieldOffset(32)] public int nFailoverRecoveryTimeout;
    [FieldOffset(4)] public int bFailoverAutoRecovery;
    [FieldOffset(8)] public int nFailoverSafeLoadTimeout;
    [FieldOffset(44)] public int bIsWatchdogEnabled;
    [FieldOffset(48)] public int nWatchdogGraceInterval;
    [FieldOffset(52)] public int nWatchdogRebootInterval;
    [FieldOffset(56)] public int nWatchdogRebootFailureCount;
    [FieldOffset(60)] public int bIsWatchdogPeriodicRestartEnabled;
    [FieldOffset(64)] public int bIsWatchdogTimeIntervalEnabled;
    /// <summary>
    /// The int at 64 ends at 68, so the double starts at 72, the next multiple of eight. Each
    /// enabled flag from 96 to 144 is followed the same way by its threshold at the next eight-byte
    /// boundary.
    /// </summary>
    [FieldOffset(72)] public double dWatchdogPeriodicRestartPeriod;
    [FieldOffset(80)] public double dWatchdogMaintenanceRestartFromTime;
    [FieldOffset(88)] public double dWatchdogMaintenanceRestartToTime;
    [FieldOffset(96)] public int bIsWatchdogUsedCommitedBytesRatioThresholdEnabled;
    [FieldOffset(104)] public double dWatchdogUsedCommitedBytesRatioThreshold;
    [FieldOffset(112)] public int bIsWatchdogProcessPrivateBytesRatioThresholdEnabled;
    [FieldOffset(120)] public double dWatchdogProcessPrivateBytesRatioThreshold;
    [FieldOffset(128)] public int bIsWatchdogPoolNonpagedMemoryThresholdEnabled;
    [FieldOffset(136)] public double dWatchdogPoolNonpagedMBytesThreshold;
    [FieldOffset(144)] public int bIsWatchdogProcessVirtualMemoryThresholdEnabled;
    [FieldOffset(152)] public double dWatchdogProcessVirtualMBytesThreshold;
    /// <summary>
    /// The day of week sits at 160, right after the double that ends there. It is followed by Host
    /// at 164 and the role flags at 168.
    /// </summary>
    [FieldOffset(160)] public int nWatchdogMaintenanceRestartDayOfWeek;
    [FieldOffset(164)] public char* Host;
    [FieldOffset(168)] public tServerRoles eRoles;
    [FieldOffset(172)] public int nIsStorageInitialized;
    /// <summary>
    /// nIsStorageInitialized ends at 176, which is already a multiple of eight, so no gap is needed
    /// before this double.
    /// </summary>
    [FieldOffset(176)] public double dMaximalDuration;
    /// <summary>
    /// After this int at 184, offsets 188 to 191 are skipped so that the eraser doubles start at
    /// 192 and 200.
    /// </summary>
    [FieldOffset(184)] public int nIsEraserTimeIntervalAvailable;
    [FieldOffset(192)] public double dEraserTimeIntervalFromTime;
    [FieldOffset(200)] public double dEraserTimeIntervalToTime;
    [FieldOffset(208)] public int nFallbackStorageActivationTimeout;
    [FieldOffset(212)] public int nWritableDirectoryUnavailabilityTimeout;
    [FieldOffset(216)] public tNTPServerConfigMode nNTPServerConfigurationMode;
    [FieldOffset(220)] public char* NTPServer;
    [FieldOffset(224)] public int nUpdateNTPServerInterval;
    [FieldOffset(228)] public int nVAHistoryDatabaseId;
    /// <summary>
    /// A GUID is 16 bytes, and 232 + 16 gives the 248 where SyslogServer starts.
    /// </summary>
    [FieldOffset(232)] public _GUID VideoSharingGuid;
    [FieldOffset(248)] public CServer.CSyslogServer SyslogServer;
    [FieldOffset(268)] public CServer.CMDnsServer MDnsServer;
}

/// <summary>
/// The audit policy (32 bytes): the ignored event types as a map at 0, then the two limits at 24
/// and 28, as CopyPoliciesData copies them.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
public unsafe partial struct CServerAuditPolicyData
{
    /// <summary>
    /// The block fills offsets 0 to 23. CUserCalendarData uses the same block type for its day map
    /// at 28.
    /// </summary>
    [FieldOffset(0)] public NativeLists.AuditPolicyBlock EventTypes;
    [FieldOffset(24)] public int MaxRecordsToHold;
    [FieldOffset(28)] public int MaxDaysToHold;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CServerUserPoliciesData
{
    /// <summary>
    /// There are 13 unsigned four-byte limits with no gaps, covering offsets 0 to 51.
    /// </summary>
    [FieldOffset(0)] public uint minPasswordLength;
    [FieldOffset(4)] public uint minDigitsInPassword;
    [FieldOffset(8)] public uint minSymbolsInPassword;
    [FieldOffset(12)] public uint minUppercaseLettersInPassword;
    [FieldOffset(16)] public uint minLowercaseLettersInPassword;
    [FieldOffset(20)] public uint minDaysBetweenPasswordChange;
    [FieldOffset(24)] public uint passwordExpirationPeriod;
    [FieldOffset(28)] public uint daysBeforePasswordExpirationWarning;
    [FieldOffset(32)] public uint numberPreviousPasswordsToRemember;
    [FieldOffset(36)] public uint maxLoginRetriesBeforeLockingOutAccount;
    [FieldOffset(40)] public uint accountLockTime;
    [FieldOffset(44)] public uint numberOfMultipleLogins;
    [FieldOffset(48)] public uint userSecurityManagementConfigFlags;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CShareVideoConfiguration
{
    [FieldOffset(0)] public int _Mode;
    [FieldOffset(4)] public char* _pServiceUrl;
    [FieldOffset(8)] public char* _pConfigJson;
    [FieldOffset(12)] public int _SessionExpirationTimeSeconds;
    [FieldOffset(16)] public int _CodeExpirationTimeSeconds;
    [FieldOffset(20)] public int _NextCodeIntervalSeconds;
    [FieldOffset(28)] public int _MailServerId;
    [FieldOffset(32)] public int _Flags;
    [FieldOffset(36)] public char* _pCodeSubjectTemplate;
    [FieldOffset(40)] public char* _pCodeBodyTemplate;
    [FieldOffset(44)] public char* _pLinkSubjectTemplate;
    [FieldOffset(48)] public char* _pLinkBodyTemplate;
    [FieldOffset(52)] public int _MaxSharingTimeMinutes;
    [FieldOffset(56)] public int _MaxClipDurationSeconds;
    /// <summary>
    /// _Gateway is declared last but fills the slot at 24, between _NextCodeIntervalSeconds at 20
    /// and _MailServerId at 28.
    /// </summary>
    [FieldOffset(24)] public int _Gateway;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CSystemPoliciesData
{
    /// <summary>
    /// Six unsigned four-byte values sit back to back from 0 to 23. The b-prefixed one is a number,
    /// not a bool.
    /// </summary>
    [FieldOffset(0)] public uint bAllowArchiveDeletion;
    [FieldOffset(4)] public uint tmRecentArchiveInvisTime;
    [FieldOffset(8)] public uint tmDetailedArchiveAuditInterval;
    [FieldOffset(12)] public uint eEncryptionCipher;
    [FieldOffset(16)] public uint eCloudPushNotificationFlags;
    [FieldOffset(20)] public uint eSystemConfigurationFlags;
}

/// <summary>
/// A user calendar (52 bytes): the resource part, the day filter at 24 and the map of OLE day
/// numbers to day types at 28, as CopyUserCalendarData copies them.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 52)]
public unsafe partial struct CUserCalendarData
{
    /// <summary>
    /// The id, version, folder and name offsets match CMapData's. Offsets 0 and 20 are not mapped.
    /// </summary>
    [FieldOffset(4)] public int id;
    [FieldOffset(8)] public int mVersion;
    [FieldOffset(12)] public int folder_id;
    [FieldOffset(16)] public char* name;
    [FieldOffset(24)] public int dayFilter;
    /// <summary>
    /// The block spans 24 bytes, as in CServerAuditPolicyData, and 28 + 24 gives the declared Size
    /// of 52.
    /// </summary>
    [FieldOffset(28)] public NativeLists.AuditPolicyBlock dayAssociation;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CUserPoliciesData
{
    /// <summary>
    /// This record holds only the login count, at 0. CServerUserPoliciesData keeps its own login
    /// count at 44.
    /// </summary>
    [FieldOffset(0)] public int NumberOfMultipleLogins;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CVideoWallEventParameters
{
    /// <summary>
    /// There are four ints at 0, 4, 8 and 12, with no gaps.
    /// </summary>
    [FieldOffset(0)] public int ScreenId;
    [FieldOffset(4)] public int ViewportId;
    [FieldOffset(8)] public int ObjectId;
    [FieldOffset(12)] public int Mode;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct _SYSTEMTIME
{
    /// <summary>
    /// This follows the Win32 SYSTEMTIME layout: eight 16-bit fields, 16 bytes in all, with
    /// wDayOfWeek counting from 0 for Sunday.
    /// </summary>
    [FieldOffset(0)] public ushort wYear;
    [FieldOffset(2)] public ushort wMonth;
    [FieldOffset(4)] public ushort wDay;
    [FieldOffset(6)] public ushort wDayOfWeek;
    [FieldOffset(8)] public ushort wHour;
    [FieldOffset(10)] public ushort wMinute;
    [FieldOffset(12)] public ushort wSecond;
    [FieldOffset(14)] public ushort wMilliseconds;
}

/// <summary>
/// One audit journal entry (128 bytes, x86). The native code never reaches it by offset: the
/// wrapper allocates it (AuditLogDataPtr) and the journal fills it, so the members follow the order
/// the audit record reads them, each text a CString.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 128)]
public unsafe partial struct CAuditLogData
{
    /// <summary>
    /// id is an eight-byte long, so time starts at 8. Both keep eight-byte alignment.
    /// </summary>
    [FieldOffset(0)] public long id;
    [FieldOffset(8)] public double time;
    [FieldOffset(16)] public int eventClass;
    [FieldOffset(20)] public int eventSubclass;
    [FieldOffset(24)] public int eventType;
    [FieldOffset(28)] public int severity;
    [FieldOffset(32)] public int userId;
    /// <summary>
    /// Each text slot is a single four-byte pointer, so userName at 36 is followed directly by
    /// connectionType at 40.
    /// </summary>
    [FieldOffset(36)] public char* userName;
    [FieldOffset(40)] public int connectionType;
    [FieldOffset(44)] public int connectionId;
    [FieldOffset(48)] public char* remote;
    [FieldOffset(52)] public int serverId;
    [FieldOffset(56)] public int resId1;
    [FieldOffset(60)] public char* resTitle1;
    [FieldOffset(64)] public int resId2;
    [FieldOffset(68)] public char* resTitle2;
    [FieldOffset(72)] public char* json1;
    [FieldOffset(76)] public char* json2;
    [FieldOffset(80)] public char* json3;
    [FieldOffset(84)] public int number1;
    [FieldOffset(88)] public int number2;
    [FieldOffset(92)] public int number3;
    /// <summary>
    /// number3 ends at 96, which lets the three doubles start at 96, 104 and 112 without padding.
    /// </summary>
    [FieldOffset(96)] public double date1;
    [FieldOffset(104)] public double date2;
    [FieldOffset(112)] public double date3;
    /// <summary>
    /// result ends at 124. The declared Size of 128 adds four bytes, making the record a multiple
    /// of eight.
    /// </summary>
    [FieldOffset(120)] public int result;
}

// Records the wrappers read at fixed offsets, which their VARIANT form fills (Module1.Variant.cs).
[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CDoorConfigData
{
    /// <summary>
    /// Unlike CMapData, where the id sits at 4 and the version at 8, these VARIANT-filled records
    /// put the version at 4 and the id at 8. They also place the folder at 20, after the title at
    /// 16.
    /// </summary>
    [FieldOffset(4)] public int ResourceVersion;
    [FieldOffset(8)] public int Id;
    [FieldOffset(16)] public char* Title;
    [FieldOffset(20)] public int FolderId;
    [FieldOffset(28)] public int AccessControlId;
    [FieldOffset(32)] public int ChannelId;
    [FieldOffset(36)] public char* SystemId;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CModbusClientData
{
    [FieldOffset(4)] public int ResourceVersion;
    [FieldOffset(8)] public int Id;
    [FieldOffset(16)] public char* Title;
    [FieldOffset(20)] public int FolderId;
    /// <summary>
    /// After the folder at 20, offset 24 is skipped. The Modbus fields then run back to back from
    /// 28 to 47.
    /// </summary>
    [FieldOffset(28)] public int ServerId;
    [FieldOffset(32)] public int IsEnabled;
    [FieldOffset(36)] public char* Host;
    [FieldOffset(40)] public int Port;
    [FieldOffset(44)] public int DeviceId;
}

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CIndicatorConfigData
{
    [FieldOffset(4)] public int ResourceVersion;
    [FieldOffset(8)] public int Id;
    [FieldOffset(16)] public char* Title;
    [FieldOffset(20)] public int FolderId;
    [FieldOffset(28)] public int ServerId;
    /// <summary>
    /// SaveState is a one-byte bool at 48. Offsets 32 to 47 are not mapped in this record.
    /// </summary>
    [FieldOffset(48)] public bool SaveState;
}
