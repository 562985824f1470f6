using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Plain settable holder for one recording disk's status, filled once from the native structure
    /// by the internal constructor or left at defaults by the public one.
    /// </summary>
    public class RecordingDiskStatus
    {
        private string _path;
        private int _storageId;
        private int _errorCode;
        private double _lastAvailabilityTime;
        private int _totalSpaceMB;
        private int _freeSpaceMB;
        private bool _encryptionEnabled;
        private int _usedSpaceMB;
        private int _quotaMB;
        private double _diskQueueLength;
        private uint _maxRecordingLagPastMinuteMs;
        private uint _maxRecordingLagPastDayMs;
        private double _avgSecRead;
        private double _avgSecWrite;
        private double _diskTransfersSec;
        private double _diskWriteBytesSec;
        private double _diskReadBytesSec;
        private double _diskActiveTimePct;
        private uint _clusterSizeBytes;

        /// <summary>
        /// Path in local filesystem where disk is mounted.
        /// </summary>
        public string Path { get => _path; set => _path = value; }
        /// <summary>
        /// Unique storage location identifier.
        /// </summary>
        public int StorageId { get => _storageId; set => _storageId = value; }
        /// <summary>
        /// Error code.
        /// </summary>
        public int ErrorCode { get => _errorCode; set => _errorCode = value; }
        /// <summary>
        /// Time of last storage availability check (failed or successful).
        /// </summary>
        public double LastAvailabilityTime { get => _lastAvailabilityTime; set => _lastAvailabilityTime = value; }
        /// <summary>
        /// Total space on storage device as reported by external library (MB).
        /// </summary>
        public int TotalSpaceMB { get => _totalSpaceMB; set => _totalSpaceMB = value; }
        /// <summary>
        /// Free space on storage device as reported by external library (MB).
        /// Note that generally server will start to shadow recordings once free space goes below MinFreeSpaceMB.
        /// </summary>
        public int FreeSpaceMB { get => _freeSpaceMB; set => _freeSpaceMB = value; }
        /// <summary>
        /// Whether encrypting recordings at this storage device is enabled and active.
        /// </summary>
        public bool IsEncryptionEnabled { [return: MarshalAs(UnmanagedType.U1)] get => _encryptionEnabled; [param: MarshalAs(UnmanagedType.U1)] set => _encryptionEnabled = value; }
        /// <summary>
        /// Estimate of space used by recordings currently. This is computed by server and may differre from actual filesystem space used.
        /// </summary>
        public int UsedSpaceMB { get => _usedSpaceMB; set => _usedSpaceMB = value; }
        /// <summary>
        /// Maximum space used for recordings at this device. This is computed as (TotalSpaceMB - OperatingSystemMinFreeSpaceMB (see Recorder::Config)).
        /// </summary>
        public int QuotaMB { get => _quotaMB; set => _quotaMB = value; }
        /// <summary>
        /// Performance counter value of disk queue length.
        /// </summary>
        public double DiskQueueLength { get => _diskQueueLength; set => _diskQueueLength = value; }
        /// <summary>
        /// Maximum recording age queued for recording in the past minute.
        /// This is a maximum of all recording scopes that are assigned to this disk, in the past minute.
        /// This value equals to "age of the oldest media data assigned to given recording scope".
        /// </summary>
        public uint MaxRecordingLagPastMinuteMs { get => _maxRecordingLagPastMinuteMs; set => _maxRecordingLagPastMinuteMs = value; }
        /// <summary>
        /// Maximum recording age queued for recording in the past day.
        /// This is a maximum of all recording scopes that are assigned to this disk, in the past day.
        /// This value equals to "age of the oldest media data assigned to given recording scope".
        /// </summary>
        public uint MaxRecordingLagPastDayMs { get => _maxRecordingLagPastDayMs; set => _maxRecordingLagPastDayMs = value; }
        /// <summary>
        /// The disk counters below are copied as given from the native structure without scaling,
        /// so their units are whatever the server reports.
        /// </summary>
        public double DiskAvgSecRead { get => _avgSecRead; set => _avgSecRead = value; }
        public double DiskAvgSecWrite { get => _avgSecWrite; set => _avgSecWrite = value; }
        public double DiskTransfersSec { get => _diskTransfersSec; set => _diskTransfersSec = value; }
        public double DiskWriteBytesSec { get => _diskWriteBytesSec; set => _diskWriteBytesSec = value; }
        public double DiskReadBytesSec { get => _diskReadBytesSec; set => _diskReadBytesSec = value; }
        /// <summary>
        /// Disk usage as fration of time in [0.0 ... 1.0].
        /// </summary>
        public double DiskActiveTime { get => _diskActiveTimePct; set => _diskActiveTimePct = value; }
        /// <summary>
        /// Cluster size arrives as a signed native value and is reinterpreted as uint, so a
        /// negative value would read as a large number.
        /// </summary>
        public uint DiskClusterSizeBytes { get => _clusterSizeBytes; set => _clusterSizeBytes = value; }

        /// <summary>
        /// Leaves every field at its default, including a null Path.
        /// </summary>
        public RecordingDiskStatus(){}

        /// <summary>
        /// Data must point to a valid native structure for the whole call; nothing is kept after it
        /// returns.
        /// </summary>
        internal unsafe RecordingDiskStatus(CRecordingDiskStatusData* Data)
        {
            // new string on a char pointer reads up to the first null character, so szPath must be
            // null-terminated.
            _path = new string(Data->szPath);
            _storageId = Data->nStorageId;
            _errorCode = Data->nErrorCode;
            _lastAvailabilityTime = Data->dtLastAvailabilityTime;
            _totalSpaceMB = Data->nTotalSpaceMB;
            _freeSpaceMB = Data->nFreeSpaceMB;
            // The native flag is an integer; any nonzero value counts as enabled.
            _encryptionEnabled = Data->Bool_bEncryptionEnabled != 0;
            _usedSpaceMB = Data->nUsedSpaceMB;
            _quotaMB = Data->nQuotaMB;
            // Both lag values are cast from signed to uint without a check, so a negative native
            // value becomes a value near uint.MaxValue.
            _maxRecordingLagPastMinuteMs = (uint)Data->nMaxRecordingLagPastMinuteMs;
            _maxRecordingLagPastDayMs = (uint)Data->nMaxRecordingLagPastDayMs;
            _diskQueueLength = Data->dDiskQueueLength;
            _avgSecRead = Data->dAvgSecRead;
            _avgSecWrite = Data->dAvgSecWrite;
            _diskTransfersSec = Data->dDiskTransfersSec;
            _diskWriteBytesSec = Data->dDiskWriteBytesSec;
            _diskReadBytesSec = Data->dDiskReadBytesSec;
            // The native field is named as a percent, yet the property documents a fraction in
            // [0.0 ... 1.0]; the value is copied unchanged.
            _diskActiveTimePct = Data->dDiskActiveTimePct;
            _clusterSizeBytes = (uint)Data->nDiskClusterSizeBytes;
        }
    }
}
