// Native records of the C++ client library whose fields the managed wrappers read by name.
// Fields follow the order of the C++ record as the wrappers read it; pointers are 4 bytes (x86).
using System.Runtime.InteropServices;

namespace CentralServer
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CAccessControlEntraPassConfigParameters
    {
        public char* ConnectedProgramKey;
        public byte Secure;
        public int TempUnlockSeconds;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CAccessControlGsfConfigParameters
    {
        public char* ApiKey;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CAccessControlPaxtonConfigParameters
    {
        public char* ClientId;
        public int HaveSecureConnection;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CAccessControlSatelIntegraConfigParameters
    {
        public char* ControlPanelAddress;
        public uint ConnectionTimeoutInSeconds;
        public uint PollIntervalInSeconds;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CDataSourceEventParameters
    {
        public char* Text;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CDataSourceNetworkConfigData
    {
        public int DataByteSize_ListenMode;
        public char* DataFirstByte_Address;
        public int DataByteSize_Port;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CEventScheduleData
    {
        public int UserCalendarId;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CExternalEventParameters
    {
        public char* EventID;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CRecordingDiskStatusData
    {
        public char* szPath;
        public int nStorageId;
        public int nErrorCode;
        public double dtLastAvailabilityTime;
        public int nTotalSpaceMB;
        public int nFreeSpaceMB;
        public int Bool_bEncryptionEnabled;
        public int nUsedSpaceMB;
        public int nQuotaMB;
        public uint nMaxRecordingLagPastMinuteMs;
        public uint nMaxRecordingLagPastDayMs;
        public double dDiskQueueLength;
        public double dAvgSecRead;
        public double dAvgSecWrite;
        public double dDiskTransfersSec;
        public double dDiskWriteBytesSec;
        public double dDiskReadBytesSec;
        public double dDiskActiveTimePct;
        public uint nDiskClusterSizeBytes;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CRecordingStreamStatusData
    {
        public int RecordingError;
        public int RecordingStatus;
        public int nRecordingStorageId;
        public char* szRecordingStorageDir;
        public double LastRecordingTime;
        public int nPrerecordingTimeMs;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CReportConfigDataBase
    {
        public int weekdays;
        public int gi;
        public double fromTime;
        public double toTime;
        public int chartType;
        public int valueType;
        public int pieGroupType;
        public int sumCounters;
        public int fileType;
        public int showLabels;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CScheduledPermissionData
    {
        public int dwObjectVersion;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CShowMessageParameters
    {
        public char* m_pstrText;
        public int m_nFlags;
        public int m_nAudioId;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CSourceData
    {
        public int Enable;
        public char* SourceGuid;
        public int ParentId;
        public int ServerId;
        public int RecordingGroup;
        public int MainStorage;
        public char* DataId;
        public char* Title;
        public int FolderID;
        public int ResourceVersion;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CStreamNotificationData
    {
        public int nError;
        public char* szInfo;
        public double dTime;
        public int nSubstreamId;
    }
}
