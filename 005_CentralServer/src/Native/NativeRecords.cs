// Native records of the C++ client library whose fields the managed wrappers read by name.
// Fields follow the order of the C++ record as the wrappers read it; pointers are 4 bytes (x86).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlActionParameters
{
    public int Code;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlAxisDoorControllerConfigParameters
{
    public int SyncIntervalInSeconds;
    public bool SecureConnection;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlDoorActionParameters
{
    public int code;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlFeenicsConfigParameters
{
    public char* Instance;
    public char* BaseEndpoint;
    public int IncludeChildren;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlGallagherConfigParameters
{
    public char* ApiKey;
    public char* actionConfigJson;
    public int IntegrationLicense;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlGenericAdapterConfigParameters
{
    public bool Secure;
    public int TempUnlockSeconds;
    public int ConnectionTimeoutSeconds;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlInnerRangeConfigParameters
{
    public char* ApiKey;
    public char* PathPrefix;
    public byte Secure;
    public int TempUnlockSeconds;
    public int ConnectionTimeoutSeconds;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlNedapConfigParameters
{
    public int SoapPort;
    public int SearchPageSize;
    public int CommandTimeoutInSeconds;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAccessControlRiscoLightSysConfigParameters
{
    public char* RemoteAccessCode;
    public char* RemoteId;
    public int CommandTimeoutInSeconds;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CAuthConfiguration
{
    public int bEnabled;
    public int tmTokenExpiration;
    public int tmCodeExpiration;
    public int tmNextCodeInterval;
    public int bSkipForLocalAddress;
    public char* szSubjectTemplate;
    public char* szBodyTemplate;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CCloudServiceConfiguration
{
    public char* szApiKey;
    public char* szApiSecretKey;
    public char* szUserData;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CCreateBookmarkParameters
{
    public char* m_pstrTitle;
    public char* m_pstrDescription;
    public int m_nRequestTimeout;
    public int m_nFlags;
    public int m_nSeverity;
    public int m_nTimeOffest;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CDeviceDigitalOutputStateData
{
    public char* id;
    public CentralServer.DeviceDigitalOutputState.States state;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CEventConditionData
{
    public int ServerId;
    public int DefaultState;
    public int SaveState;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CRecordingGroupData
{
    public char* Title;
    public int FolderID;
    public int ResourceVersion;
    public int RecordingProfileId;
    public int ScheduleId;
    public int PrerecordingTime;
    public double MaxDuration;
    public double MaxAmount;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CRecordingProfileData
{
    public char* Title;
    public int FolderID;
    public int ResourceVersion;
    public int VideoRecording;
    public double VideoFrameLimit;
    public double AlertVideoFrameLimit;
    public int AudioRecording;
    public int AudioRecordingFlags;
    public int VideoMotionRecording;
    public int EventRecording;
    public int VideoMetaRecording;
    public int PostAlertInterval;
    public int AlertOnMotion;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CRecordingServerConnectionEventParameter
{
    public int OnConnect;
}

/// <summary>Left, Top, Width and Height name the same slots as left, top, right and bottom.</summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct CRectF
{
    [FieldOffset(0)] public double left;
    [FieldOffset(0)] public double Left;
    [FieldOffset(8)] public double top;
    [FieldOffset(8)] public double Top;
    [FieldOffset(16)] public double right;
    [FieldOffset(16)] public double Width;
    [FieldOffset(24)] public double bottom;
    [FieldOffset(24)] public double Height;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CServerUserPoliciesData
{
    public uint minPasswordLength;
    public uint minDigitsInPassword;
    public uint minSymbolsInPassword;
    public uint minUppercaseLettersInPassword;
    public uint minLowercaseLettersInPassword;
    public uint minDaysBetweenPasswordChange;
    public uint passwordExpirationPeriod;
    public uint daysBeforePasswordExpirationWarning;
    public uint numberPreviousPasswordsToRemember;
    public uint maxLoginRetriesBeforeLockingOutAccount;
    public uint accountLockTime;
    public uint numberOfMultipleLogins;
    public uint userSecurityManagementConfigFlags;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CShareVideoConfiguration
{
    public int _Mode;
    public char* _pServiceUrl;
    public char* _pConfigJson;
    public int _SessionExpirationTimeSeconds;
    public int _CodeExpirationTimeSeconds;
    public int _NextCodeIntervalSeconds;
    public int _MailServerId;
    public int _Flags;
    public int _MaxSharingTimeMinutes;
    public int _MaxClipDurationSeconds;
    public char* _pCodeSubjectTemplate;
    public char* _pCodeBodyTemplate;
    public char* _pLinkSubjectTemplate;
    public char* _pLinkBodyTemplate;
    public int _Gateway;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CSystemPoliciesData
{
    public uint bAllowArchiveDeletion;
    public uint tmRecentArchiveInvisTime;
    public uint tmDetailedArchiveAuditInterval;
    public uint eEncryptionCipher;
    public uint eCloudPushNotificationFlags;
    public uint eSystemConfigurationFlags;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CUserPoliciesData
{
    public int NumberOfMultipleLogins;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CVideoWallEventParameters
{
    public int ScreenId;
    public int ViewportId;
    public int ObjectId;
    public int Mode;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _SYSTEMTIME
{
    public ushort wYear;
    public ushort wMonth;
    public ushort wDay;
    public ushort wDayOfWeek;
    public ushort wHour;
    public ushort wMinute;
    public ushort wSecond;
    public ushort wMilliseconds;
}
