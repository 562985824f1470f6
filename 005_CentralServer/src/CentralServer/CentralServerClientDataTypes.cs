/*
 * Managed wrappers over native central-server records: licenses, backup file and backup result
 * data, auto-backup settings, archive statistics, and the interface pointers for host ping and
 * network device search, plus plain request and result containers for object queries and updates.
 * The handle classes hold a native pointer and free or release it in Dispose, nulling the field so
 * a second call does nothing. Derived classes read every property straight through that pointer,
 * so the pointer must still be set when they are used. Native arrays are walked by byte offset
 * with a fixed stride per element, and an index past the collection's current size raises an ATL
 * exception and stops the walk. Archive statistics are built top-down: a Storage builds its
 * Channels, and each Channel builds its Streams.
 */
using NativeLists;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public partial class License : SimpleLicenseDataHandle
    {
        /// <summary>
        /// Builds the verifier from the channel count, model license counts and group pairs as they
        /// are read at this moment. Each of those properties builds a new collection from native
        /// data on every get, so the verifier does not see later changes.
        /// </summary>
        public LicenseVerifier CreateVerifier()
        {
            return new LicenseVerifier(ChannelCount, ModelLicenses, ModelGroupLicenses);
        }

        /// <summary>
        /// Gives display names for four model licenses only. Any other value, including the
        /// interactive ones that GetRequredLicence maps, returns null, so callers must handle a
        /// null name.
        /// </summary>
        public static string GetModelLicenseName(ModelLicenses l)
        {
            switch (l)
            {
                case CentralServer.ModelLicenses.CrossLinkBasic:
                    return "CrossLink Basic";
                case CentralServer.ModelLicenses.CrossLinkAdvanced:
                    return "CrossLink Advanced";
                case CentralServer.ModelLicenses.LeicaBLKAdvanced:
                    return "LeicaBLK Advanced";
                case CentralServer.ModelLicenses.CrossWalk:
                    return "CrossWalk";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Covers three engines. Any other value falls out of the switch and gets null.
        /// </summary>
        public static string GetVaEngineName(VaEngines l)
        {
            switch (l)
            {
                case VaEngines.TensorFlow:
                    return "Video Analytics";
                case VaEngines.Enot:
                    return "PPE Detector";
                case VaEngines.DataChannels:
                    return "Data";
            }

            return null;
        }

        /// <summary>
        /// Maps an interactive feature to the license that must be held for it. For example,
        /// CameraInteractiveVnc requires CrossLinkAdvanced, and both web page features require
        /// CrossLinkBasic. Any other value requires itself, so CrossWalk returns CrossWalk.
        /// </summary>
        public static ModelLicenses GetRequredLicence(ModelLicenses l)
        {
            switch (l)
            {
                case CentralServer.ModelLicenses.CameraInteractiveVnc:
                    return CentralServer.ModelLicenses.CrossLinkAdvanced;
                case CentralServer.ModelLicenses.CameraInteractiveWebPage:
                case CentralServer.ModelLicenses.ClientInteractiveWebPage:
                    return CentralServer.ModelLicenses.CrossLinkBasic;
            }
            return l;
        }

        /// <summary>
        /// Allocates a 112-byte native block and copies the caller's record into it, so this
        /// instance owns a separate copy and does not depend on the caller's record staying alive.
        /// </summary>
        public unsafe License(LicenseHelpers.CSimpleLicenseData* Data)
        {
            // Set only after both the allocation and the copy finish. The finally block reads it
            // to tell failure from success without catching the exception, so the exception still
            // propagates after cleanup.
            var successed = false;
            try
            {
                this.m_pData = (LicenseHelpers.CSimpleLicenseData*)Module1.@new(112u);
                Module.CopySimpleLicenseData(this.m_pData, Data);
                successed = true;
            }
            finally
            {
                if (!successed)
                {
                    // Disposes the partly built object so the newly allocated block does not stay
                    // held when the copy throws.
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Allocates and copies nothing itself. Every property below dereferences m_pData, so they
        /// need that pointer set before use.
        /// </summary>
        public License()
        {
        }

        /// <summary>
        /// Reads the native record on each access. None of the properties in this class cache a
        /// value.
        /// </summary>
        public unsafe int ChannelCount
        {
            get
            {
                return this.m_pData->ChannelCount;
            }
        }

        public unsafe int VAChannelCount
        {
            get
            {
                return this.m_pData->VAChannelCount;
            }
        }

        public unsafe LicenseFeatures FeatureFlags
        {
            get
            {
                return (LicenseFeatures)this.m_pData->FeatureFlags;
            }
        }

        public unsafe LicenseFeatures2 FeatureFlags2
        {
            get
            {
                return (LicenseFeatures2)this.m_pData->FeatureFlags2;
            }
        }

        public unsafe LicenseTypes Type
        {
            get
            {
                return (LicenseTypes)this.m_pData->Type;
            }
        }

        /// <summary>
        /// A stored value of zero or less means no expiration and yields null. A positive value is
        /// turned into an OLE Automation date by Module.ToOADate and then into a DateTime.
        /// </summary>
        public unsafe DateTime? ExpirationDate
        {
            get
            {
                var val = this.m_pData->ExpirationDate;
                if (val > 0)
                {
                    return new DateTime?(DateTime.FromOADate(Module.ToOADate(val)));
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Tests bit 14 of the raw feature flags. For example, flags 0x4001 give true and 0x2000
        /// give false.
        /// </summary>
        public unsafe bool IsSubscriptionEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var licenseFlags = this.m_pData->FeatureFlags;

                return ((licenseFlags >> 14) & 1) != 0;
            }
        }
        /// <summary>
        /// Uses the same rule as ExpirationDate: zero or less yields null, and anything else is
        /// converted through Module.ToOADate.
        /// </summary>
        public unsafe DateTime? EndOfSupportDate
        {
            get
            {
                var val = this.m_pData->EndOfSupportDate;
                if (val > 0)
                {
                    return new DateTime?(DateTime.FromOADate(Module.ToOADate(val)));
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Passes the address of the native GUID field, so the conversion reads it in place.
        /// </summary>
        public unsafe Guid PurchaseId
        {
            get
            {
                return VMS.Shared.Conversion.FromGUID(&this.m_pData->PurchaseId);
            }
        }
        /// <summary>
        /// Count of each model license, read from the license record's model license array, whose
        /// 8-byte entries hold the license and its count.
        /// </summary>
        public unsafe Dictionary<ModelLicenses, int> ModelLicenses
        {
            get
            {
                // A new dictionary on every get, so changes a caller makes to it never reach the
                // native record.
                var result = new Dictionary<ModelLicenses, int>();
                var licenses = &this.m_pData->ModelLicenses;
                // The element count is read once to bound the loop, while the guard below re-reads
                // the size on each pass.
                for (uint i = 0, e = (uint)licenses->Size; i != e; i++)
                {
                    // If the size has dropped to the current index or below, an ATL exception is
                    // raised and the walk stops.
                    if (i >= (uint)licenses->Size) { Module.RaiseAtlException(-2147024809); break; }
                    // The entry address is the array start plus i times 8. For example, entry 2
                    // starts 16 bytes in.
                    var l = (LicenseHelpers.CSimpleLicenseData.ModelLicense*)(((byte*)licenses->First) + (i * 8u));
                    // Indexer assignment, so a license that appears twice keeps the count of its
                    // last entry instead of throwing.
                    result[(CentralServer.ModelLicenses)l->License] = l->Count;
                }
                return result;
            }
        }
        /// <summary>
        /// Each 8-byte group entry becomes a pair, with the precondition license as Item1 and the
        /// license list as Item2. Order and duplicates are kept as stored, and a new list is built
        /// on every get.
        /// </summary>
        public unsafe List<Tuple<ModelLicenses, ModelLicenses>> ModelGroupLicenses
        {
            get
            {
                var result = new List<Tuple<ModelLicenses, ModelLicenses>>();

                var groupsColleciton = &this.m_pData->ModelGroupLicenses;
                for (uint i = 0, e = (uint)groupsColleciton->Size; i != e; i++)
                {
                    if (i >= (uint)groupsColleciton->Size) { Module.RaiseAtlException(-2147024809); break; }
                    var g = (LicenseHelpers.CSimpleLicenseData.LicenseGroup*)(((byte*)groupsColleciton->First) + (i * 8u));

                    result.Add(new Tuple<ModelLicenses, ModelLicenses>((ModelLicenses)g->LicensePrecondition, (ModelLicenses)g->LicenseList));
                }

                return result;
            }
        }
    }

    /// <summary>
    /// Event payload for a host ping: an error code and the time in milliseconds. Both are plain
    /// settable fields with no checks.
    /// </summary>
    public class HostPingResponse : EventArgs{
        private int m_nErrorCode;
        private int m_pingTime;
        public int ErrorCode
        {
            get
            {
                return this.m_nErrorCode;
            }
            set
            {
                this.m_nErrorCode = value;
            }
        }
        public int TimeMs
        {
            get
            {
                return this.m_pingTime;
            }
            set
            {
                this.m_pingTime = value;
            }
        }
    }
}

namespace VMS.Shared
{
    public partial class HostPingHandle : IDisposable
    {
        /// <summary>
        /// Raw COM interface pointer. GetPtr hands it out as is, so callers must not use it after
        /// Release has nulled it.
        /// </summary>
        private unsafe DVRServerCentral.ICentralServerHostPing* m_pInterface;
        public unsafe DVRServerCentral.ICentralServerHostPing* GetPtr()
        {
            return this.m_pInterface;
        }
        /// <summary>
        /// Both branches call Release, so disposing explicitly or not gives the same result.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Copies the pointer and clears the field before calling Marshal.Release. Because of this,
        /// a second Release or Dispose finds null and drops no further reference.
        /// </summary>
        public unsafe void Release()
        {
            DVRServerCentral.ICentralServerHostPing* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
namespace CentralServer
{
    public partial class HostPing : IDisposable
    {
        /// <summary>
        /// The handle that owns the native ping interface. It is set once and shared with nothing
        /// else shown.
        /// </summary>
        private readonly HostPingHandle m_pHostPing;

        /// <summary>
        /// Releases the native ping this object holds; the handle itself is disposed after it.
        /// </summary>
        private void Release()
        {
            m_pHostPing.Release();
        }

        /// <summary>
        /// Does nothing when disposing is false. When true, Release runs inside try so the handle
        /// is still disposed in finally if Release throws. The handle's own Release then finds the
        /// pointer already null and skips releasing it again.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Release();
                }
                finally
                {
                    m_pHostPing.Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace VMS.Shared
{
    /// <summary>
    /// Owns a 48-byte native backup file record. Derived BackupFileData reads its properties
    /// through m_pData.
    /// </summary>
    public class BackupFileDataHandle : IDisposable
    {
        protected unsafe CentralServer.CBackupFileData* m_pData;
        /// <summary>
        /// Returns the raw pointer for BackupResultData to copy into, and to add to a result's
        /// native file list.
        /// </summary>
        internal unsafe CentralServer.CBackupFileData* GetData()
        {
            return this.m_pData;
        }
        /// <summary>
        /// Destroys the record's contents before freeing its 48 bytes, since the destroy step reads
        /// memory the delete releases. Nulling the field makes later calls do nothing.
        /// </summary>
        private unsafe void ReleaseData()
        {
            CentralServer.CBackupFileData* val;
            var ptr = this.m_pData;
            if (ptr != null)
            {
                val = ptr;
                Module.DestroyBackupFileData(val);
                Module.delete((void*)ptr, 48u);
                this.m_pData = null;
            }
        }
        /// <summary>
        /// Both branches free the native data the same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseData();
            }
            else
            {
                this.ReleaseData();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace CentralServer
{
    /// <summary>
    /// Read-only view of one backup file record. Every property reads through m_pData, which must
    /// point at a valid record.
    /// </summary>
    public class BackupFileData : BackupFileDataHandle
    {
        public unsafe string Path
        {
            get
            {
                // Copies the native characters up to their terminating null into a new managed
                // string.
                return new string(this.m_pData->Path);
            }
        }

        public unsafe string NameInArchive
        {
            get
            {
                return new string(this.m_pData->NameInArchive);
            }
        }

        public unsafe BackupFileGroup Group
        {
            get
            {
                return (BackupFileGroup)this.m_pData->Group;
            }
        }

        public unsafe int Type
        {
            get
            {
                return this.m_pData->Type;
            }
        }

        public unsafe long Size
        {
            get
            {
                return this.m_pData->Size;
            }
        }

        public unsafe int Error
        {
            get
            {
                return this.m_pData->Error;
            }
        }

        /// <summary>
        /// The raw field is returned as unsigned, so its bit pattern is kept as is.
        /// </summary>
        public unsafe uint Crc32
        {
            get
            {
                return (uint)this.m_pData->Crc32;
            }
        }

        public unsafe ulong WriteTime
        {
            get
            {
                return (ulong)this.m_pData->WriteTime;
            }
        }

        public unsafe int Version
        {
            get
            {
                return this.m_pData->Version;
            }
        }
        /// <summary>
        /// Negative Error counts as failure. Failed, Succeeded and Restored all derive from this
        /// one field.
        /// </summary>
        public unsafe bool Failed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return 0 > this.m_pData->Error;
            }
        }
        /// <summary>
        /// True for zero or any positive Error, so Failed and Succeeded are always opposites.
        /// </summary>
        public unsafe bool Succeeded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return 0 <= this.m_pData->Error;
            }
        }
        /// <summary>
        /// True only when Error is exactly zero. For example, Error 1 gives Succeeded true but
        /// Restored false, and -5 gives Failed true.
        /// </summary>
        public unsafe bool Restored
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return 0 == this.m_pData->Error;
            }
        }
    }
}
namespace VMS.Shared
{
    /// <summary>
    /// Owns a 64-byte native backup result record. Its file list holds 48-byte file records,
    /// matching BackupFileDataHandle.
    /// </summary>
    public class BackupResultDataHandle : IDisposable
    {
        protected unsafe CentralServer.CBackupResultData* m_pData;
        internal unsafe CentralServer.CBackupResultData* GetData()
        {
            return this.m_pData;
        }
        /// <summary>
        /// Destroys the record's contents, then frees its 64 bytes and clears the field, so a
        /// repeated call does nothing.
        /// </summary>
        private unsafe void ReleaseData()
        {
            CentralServer.CBackupResultData* val;
            var ptr = this.m_pData;
            if (ptr != null)
            {
                val = ptr;
                Module.DestroyBackupResultData(val);
                Module.delete((void*)ptr, 64u);
                this.m_pData = null;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseData();
            }
            else
            {
                this.ReleaseData();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace CentralServer
{
    public class BackupResultData : BackupResultDataHandle
    {
        /// <summary>
        /// The extension is given without a leading dot.
        /// </summary>
        public const string DefaultExtension = "lxb";
        /// <summary>
        /// Cache behind Files. It stays null until the first get or a set.
        /// </summary>
        protected List<BackupFileData> _fileDataList;
        public unsafe int Error
        {
            get
            {
                return this.m_pData->Error;
            }
        }

        public unsafe string Path
        {
            get
            {
                return new string(this.m_pData->Path);
            }
        }

        public unsafe string OriginalPath
        {
            get
            {
                return new string(this.m_pData->OriginalPath);
            }
        }

        public unsafe string Version
        {
            get
            {
                return new string(this.m_pData->Version);
            }
        }

        /// <summary>
        /// Converts the native DATE field through the shared conversion helper on each get.
        /// </summary>
        public unsafe DateTime Timestamp
        {
            get
            {
                return VMS.Shared.Conversion.FromDATE(this.m_pData->Timestamp);
            }
        }

        /// <summary>
        /// Builds the list on the first get and caches it. Later gets return the same list even if
        /// the native collection changes, until the setter replaces it.
        /// </summary>
        public unsafe List<BackupFileData> Files
        {
            get
            {
                if (this._fileDataList == null)
                {
                    var result = new List<BackupFileData>();

                    uint index = 0u;
                    // An empty native collection skips the loop and caches an empty list, not
                    // null, so later gets do not rebuild it.
                    if (0u < (uint)this.m_pData->Files.Size)
                    {
                        int offset = 0;
                        do
                        {
                            var fileData = new BackupFileData();

                            var fileCollection = &this.m_pData->Files;
                            // Re-checks the live size on each pass. If the index is past the end,
                            // an ATL exception is raised and the loop stops, and the files
                            // gathered so far are still cached.
                            if (index >= (uint)fileCollection->Size)
                            {
                                Module.RaiseAtlException(-2147024809);
                                break;
                            }

                            // Each file record is 48 bytes, so the third file starts at offset 96.
                            var pFileData = ((byte*)fileCollection->First) + offset;

                            // Copies the native record into the new wrapper's own data, so each
                            // list entry is separate from the result's native array.
                            Module.CopyBackupFileData(fileData.GetData(), (CentralServer.CBackupFileData*)pFileData);
                            result.Add(fileData);

                            index++;
                            offset += 48;
                        }
                        while (index < (uint)this.m_pData->Files.Size);
                    }

                    this._fileDataList = result;
                }
                return this._fileDataList;
            }
            // Calls RemoveBackupFiles from index 0, then appends each given file's native data in
            // list order. Passing null appends nothing and sets the cache to null, so the next get
            // rebuilds from the native collection. Otherwise the caller's list becomes the cache,
            // and later edits to that list show in Files without reaching native data.
            set
            {
                var fileCollection = &this.m_pData->Files;

                Module.RemoveBackupFiles(fileCollection, 0u, -1);
                if (null != value)
                {
                    foreach (var file in value)
                    {
                        Module.AddBackupFile(fileCollection, file.GetData());
                    }
                }

                this._fileDataList = value;
            }
        }

        public unsafe string ServerName
        {
            get
            {
                return new string(this.m_pData->ServerName);
            }
        }

        public unsafe string Description
        {
            get
            {
                return new string(this.m_pData->Description);
            }
        }

        /// <summary>
        /// Negative Error means failure, and zero or more means success, so Failed and Succeeded
        /// are always opposites.
        /// </summary>
        public unsafe bool Failed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return 0 > this.m_pData->Error;
            }
        }
        public unsafe bool Succeeded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return 0 <= this.m_pData->Error;
            }
        }

        public unsafe int ProductType
        {
            get
            {
                return this.m_pData->ProductType;
            }
        }

        public unsafe int OemCode
        {
            get
            {
                return this.m_pData->OemCode;
            }
        }
    }
}
namespace VMS.Shared
{
    /// <summary>
    /// Owns a 48-byte native auto-backup configuration whose Directory member holds a string that
    /// needs its own release.
    /// </summary>
    public class AutoBackupConfigHandle : IDisposable
    {
        protected unsafe CentralServer.CAutoBackupConfigurationData* m_pData;
        internal unsafe CentralServer.CAutoBackupConfigurationData* GetData()
        {
            return this.m_pData;
        }
        /// <summary>
        /// Directory is the one member released separately before the block is freed. The value
        /// stored in that field, minus 16, is passed to ReleaseStringData, and then the 48 bytes
        /// are deleted and the field is nulled.
        /// </summary>
        private unsafe void ReleaseData()
        {
            CentralServer.CAutoBackupConfigurationData* val;
            var ptr = this.m_pData;
            if (ptr != null)
            {
                val = ptr;
                var directory = (ElementHandle*)&val->Directory;
                Module.ReleaseStringData(*(int*)directory - 16);
                Module.delete((void*)ptr, 48u);
                this.m_pData = null;
            }
        }
        /// <summary>
        /// Both branches release the data the same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseData();
            }
            else
            {
                this.ReleaseData();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace CentralServer
{
    public class AutoBackupConfigurationData : AutoBackupConfigHandle
    {
        /// <summary>
        /// Copies the given configuration into the block m_pData points to; this constructor
        /// allocates nothing itself. If the copy throws, Dispose(true) runs before the exception
        /// leaves the constructor.
        /// </summary>
        public unsafe AutoBackupConfigurationData(CAutoBackupConfigurationData* AutoBackupConfig)
        {
            var successed = false;
            try
            {
                Module.CopyAutoBackupConfiguration(this.m_pData, AutoBackupConfig);
                successed = true;
            }
            finally
            {
                if (!successed)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sets up no native data. Every property dereferences m_pData.
        /// </summary>
        public AutoBackupConfigurationData()
        {
        }

        public unsafe int LastError
        {
            get
            {
                return this.m_pData->LastError;
            }
        }

        /// <summary>
        /// LastTime and NextTime are converted from the native DATE values on each get.
        /// </summary>
        public unsafe DateTime LastTime
        {
            get
            {
                return VMS.Shared.Conversion.FromDATE(this.m_pData->LastTime);
            }
        }

        public unsafe DateTime NextTime
        {
            get
            {
                return VMS.Shared.Conversion.FromDATE(this.m_pData->NextTime);
            }
        }

        /// <summary>
        /// This setter and the others below write straight into the native record, with no range
        /// checks on the values.
        /// </summary>
        public unsafe int HistoryDepth
        {
            get
            {
                return this.m_pData->HistoryDepth;
            }
            set
            {
                this.m_pData->HistoryDepth = value;
            }
        }

        public unsafe int Interval
        {
            get
            {
                return this.m_pData->Interval;
            }
            set
            {
                this.m_pData->Interval = value;
            }
        }

        public unsafe int PreferredTime
        {
            get
            {
                return this.m_pData->PreferredTime;
            }
            set
            {
                this.m_pData->PreferredTime = value;
            }
        }

        /// <summary>
        /// Read-only here, with no setter, because the native string is owned by the record and
        /// freed in ReleaseData.
        /// </summary>
        public unsafe string Directory
        {
            get
            {
                return new string(this.m_pData->Directory);
            }
        }

        /// <summary>
        /// Stored natively as an int. The setter casts the enum and keeps its raw value, including
        /// combined flags.
        /// </summary>
        public unsafe BackupFileGroup FileGroups
        {
            get
            {
                return (BackupFileGroup)this.m_pData->FileGroups;
            }
            set
            {
                this.m_pData->FileGroups = (int)value;
            }
        }
    }
}
namespace CentralServer.ArchiveStatistic
{
    /// <summary>
    /// Managed snapshot of one recording stream's statistics. After construction it holds no native
    /// pointer, so it stays valid after the native data is freed.
    /// </summary>
    public class Stream
    {
        private double _dataSize;
        private TimeSpan _duration;
        private double _beginTime;
        private double _endTime;
        private int _sampleCount;
        private int _errorCode;
        private RecordingStreamTypes _type;
        private double _protectedInterval;
        private double _protectedDataSize;
        public double DataSize
        {
            get
            {
                return this._dataSize;
            }
            set
            {
                this._dataSize = value;
            }
        }
        public TimeSpan Duration
        {
            get
            {
                return this._duration;
            }
            set
            {
                this._duration = value;
            }
        }
        public double BeginTime
        {
            get
            {
                return this._beginTime;
            }
            set
            {
                this._beginTime = value;
            }
        }
        public double EndTime
        {
            get
            {
                return this._endTime;
            }
            set
            {
                this._endTime = value;
            }
        }
        public int SampleCount
        {
            get
            {
                return this._sampleCount;
            }
            set
            {
                this._sampleCount = value;
            }
        }
        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
            set
            {
                this._errorCode = value;
            }
        }
        public RecordingStreamTypes Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        public double ProtectedInterval
        {
            get
            {
                return this._protectedInterval;
            }
            set
            {
                this._protectedInterval = value;
            }
        }
        public double ProtectedDataSize
        {
            get
            {
                return this._protectedDataSize;
            }
            set
            {
                this._protectedDataSize = value;
            }
        }

        /// <summary>
        /// Copies every field from the native stream record.
        /// </summary>
        internal unsafe Stream(CArchiveStatisticData.CStream* d)
        {
            this._beginTime = d->BeginTime;
            this._endTime = d->EndTime;
            var oDuration = d->Duration;
            // The native duration is in days. A positive value becomes a TimeSpan, for example 0.5
            // becomes 12 hours, while zero or a negative value falls back to TimeSpan.Zero.
            var result = ((oDuration > 0.0) ? new TimeSpan?(TimeSpan.FromDays(oDuration)) : null);
            this._duration = result.GetValueOrDefault();
            this._dataSize = d->DataSize;
            this._sampleCount = d->SampleCount;
            this._type = (RecordingStreamTypes)d->Type;
            this._errorCode = d->ErrorCode;
            this._protectedInterval = d->ProtectedInterval;
            this._protectedDataSize = d->ProtectedDataSize;
        }

        /// <summary>
        /// Leaves every field at its default.
        /// </summary>
        public Stream()
        {
        }
    }

    /// <summary>
    /// Managed snapshot of one channel and its streams. It is filled from native data by the
    /// internal constructor, or set by callers through the public properties.
    /// </summary>
    public class Channel
    {
        private string _id;
        private string _title;
        private string _parentId;
        private List<Stream> _streams;
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }
        public string ParentId
        {
            get
            {
                return this._parentId;
            }
            set
            {
                this._parentId = value;
            }
        }
        public List<Stream> Streams
        {
            get
            {
                return this._streams;
            }
            set
            {
                this._streams = value;
            }
        }

        /// <summary>
        /// Starts with an empty stream list, as Storage does with its channels; each stream record
        /// is 64 bytes.
        /// </summary>
        internal unsafe Channel(CArchiveStatisticData.CChannel* d)
        {
            this._streams = new List<Stream>();
            this._id = new string(d->Id);
            this._title = new string(d->Title);
            this._parentId = new string(d->ParentId);

            var streams = &d->Streams;
            // The count is read once. The guard re-reads the size and raises an ATL exception if
            // the collection has shrunk below the index.
            for (uint i = 0, e = (uint)streams->Size; i != e; i++)
            {
                if (i >= (uint)streams->Size) { Module.RaiseAtlException(-2147024809); break; }
                // A stream starts at i times 64 bytes, so the fourth stream, at i = 3, starts 192
                // bytes in.
                this._streams.Add(new Stream((CArchiveStatisticData.CStream*)(((byte*)streams->First) + (i * 64u))));
            }
        }

        /// <summary>
        /// Leaves Streams null, unlike the native constructor, so callers must assign a list before
        /// adding to it.
        /// </summary>
        public Channel()
        {
        }
    }

    /// <summary>
    /// Managed snapshot of one storage location, its error code and its channels. Each channel is
    /// copied, together with its streams, when the Storage is built.
    /// </summary>
    public class Storage
    {
        private string _path;

        private List<Channel> _channels;

        private int _errorCode;

        public string Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
            }
        }

        public List<Channel> Channels
        {
            get
            {
                return this._channels;
            }
            set
            {
                this._channels = value;
            }
        }

        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
            set
            {
                this._errorCode = value;
            }
        }

        internal unsafe Storage(CArchiveStatisticData.CStorage* d)
        {
            this._channels = new List<Channel>();
            this._errorCode = d->ErrorCode;
            var path = d->Path;
            this._path = new string(path);

            var channels = &d->Children;

            var counter = 0u;

            var length = (uint)channels->Size;

            // counter counts channels while i advances 28 bytes per channel record, so the second
            // channel starts at byte 28. The loop ends when counter reaches the size read before
            // the loop.
            for (int i = 0; counter != length; i += 28)
            {
                // Re-checks the live size. If it has shrunk, an ATL exception is raised and the
                // loop stops.
                if (counter >= (uint)channels->Size) { Module.RaiseAtlException(-2147024809); break; }
                var child = ((byte*)channels->First) + i;
                this._channels.Add(new Channel((CArchiveStatisticData.CChannel*)child));

                counter++;
            }
        }

        /// <summary>
        /// Leaves Channels null, so callers must assign a list before adding to it.
        /// </summary>
        public Storage()
        {
        }
    }
    /// <summary>
    /// Groups storages under a server id and an update time. Nothing here reads native data, so
    /// callers fill every field.
    /// </summary>
    public class Server
    {
        private int _id;
        private List<Storage> _storages;
        private DateTime _updateTime;

        public int Id { get => _id; set => _id = value; }
        public List<Storage> Storages { get => _storages; set => _storages = value; }
        public DateTime UpdateTime { get => _updateTime; set => _updateTime = value; }
    }
}
namespace CentralServer
{
    public class DataVersion
    {
        private int m_nVersion;

        public int Version
        {
            get
            {
                return this.m_nVersion;
            }
            set
            {
                this.m_nVersion = value;
            }
        }
    }

    /// <summary>
    /// Identifier and type are set only in the constructor and cannot change afterwards.
    /// </summary>
    public class RemovedObject
    {
        private int m_Identifier;
        private CSObjectTypes m_ObjectType;

        public int Id
        {
            get
            {
                return this.m_Identifier;
            }
        }

        public CSObjectTypes Type
        {
            get
            {
                return this.m_ObjectType;
            }
        }

        public RemovedObject(int identifier, CSObjectTypes type)
        {
            this.m_Identifier = identifier;
            this.m_ObjectType = type;
        }
    }
    public class ObjectVersion
    {
        private CSObjectTypes m_eObjectType;
        private int m_nVersion;
        public CSObjectTypes CSObjectType
        {
            get
            {
                return this.m_eObjectType;
            }
            set
            {
                this.m_eObjectType = value;
            }
        }
        public int Version
        {
            get
            {
                return this.m_nVersion;
            }
            set
            {
                this.m_nVersion = value;
            }
        }
    }
    /// <summary>
    /// A list of requested object types with their starting versions, plus the database to query,
    /// which defaults to Configuration.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class ObjectRequest : List<ObjectVersion>
    {
        private DatabaseType _database;
        public ObjectRequest()
        {
            this.DatabaseType = DatabaseType.Configuration;
        }
        /// <summary>
        /// Wraps the pair in an ObjectVersion, storing versionFrom as its Version. Adding the same
        /// type twice keeps both entries.
        /// </summary>
        public void Add(CSObjectTypes csObjectType, int versionFrom)
        {
            var objectVersion = new ObjectVersion();
            objectVersion.Version = versionFrom;
            objectVersion.CSObjectType = csObjectType;
            this.Add(objectVersion);
        }
        public DatabaseType DatabaseType
        {
            get
            {
                return this._database;
            }
            set
            {
                this._database = value;
            }
        }
    }
    /// <summary>
    /// Object request that names resources and object types, defaulting to children of the
    /// Configuration database. Both lists are created here and have no setters, so they are never
    /// null and callers fill them in place.
    /// </summary>
    public class ObjectRequestEx
    {
        public enum Type
        {
            Children,
            Dependecies
        }
        private Type m_eRequestType;        
        
        private DatabaseType _database;
        
        private List<IResource> _resourceList;        
        
        private List<CSObjectTypes> _csObjectTypes;
        public ObjectRequestEx()
        {
            this._resourceList = new List<IResource>();
            this._csObjectTypes = new List<CSObjectTypes>();
            this.m_eRequestType = Type.Children;
            this.DatabaseType = DatabaseType.Configuration;
        }
        public List<IResource> Resources
        {
            get
            {
                return this._resourceList;
            }
        }
        public List<CSObjectTypes> ObjectTypes
        {
            get
            {
                return this._csObjectTypes;
            }
        }
        public Type RequestType
        {
            get
            {
                return this.m_eRequestType;
            }
            set
            {
                this.m_eRequestType = value;
            }
        }
        public DatabaseType DatabaseType
        {
            get
            {
                return this._database;
            }
            set
            {
                this._database = value;
            }
        }
    }
    /// <summary>
    /// Pairs an operation with its object. Both are fixed at construction, and the cookie starts at
    /// 0 and changes only through SetCookie.
    /// </summary>
    public class UpdateRequestObject
    {
        private RequestOperationType _operation;
        private ICSObject _object;
        private int _cookie;
        public UpdateRequestObject(RequestOperationType operation, ICSObject @object)
        {
            this._operation = operation;
            this._object = @object;
            this._cookie = 0;
        }
        public int Cookie
        {
            get
            {
                return this._cookie;
            }
        }
        public ICSObject CSObject
        {
            get
            {
                return this._object;
            }
        }
        public RequestOperationType OperationType
        {
            get
            {
                return this._operation;
            }
        }
        public void SetCookie(int cookie)
        {
            this._cookie = cookie;
        }
    }
    /// <summary>
    /// The list is created in the constructor and has no setter, so callers add objects to it in
    /// place.
    /// </summary>
    public class UpdateRequest
    {
        private List<UpdateRequestObject> _objects;
        public UpdateRequest()
        {
            this._objects = new List<UpdateRequestObject>();
        }
        public List<UpdateRequestObject> UpdateRequestObjects
        {
            get
            {
                return this._objects;
            }
        }
    }
    /// <summary>
    /// Object query result carrying a data version, removed objects, objects grouped by type, and
    /// dependency links. All three collections are created with the instance and exposed without
    /// setters.
    /// </summary>
    public class ObjectResult : DataVersion
    {
        /// <summary>
        /// Links an object to a related object under one of the four dependency types.
        /// </summary>
        public class Dependency
        {
            public enum Type
            {
                Deletable,
                Blocker,
                Affected,
                Blocked
            }
            private ObjectId m_Id;
            private ObjectId m_RelatedId;
            private Type m_Type;
            public ObjectId ObjectId
            {
                get
                {
                    return this.m_Id;
                }
                set
                {
                    this.m_Id = value;
                }
            }
            public ObjectId RelatedObjectId
            {
                get
                {
                    return this.m_RelatedId;
                }
                set
                {
                    this.m_RelatedId = value;
                }
            }
            public Type DependencyType
            {
                get
                {
                    return this.m_Type;
                }
                set
                {
                    this.m_Type = value;
                }
            }
        }
        private List<RemovedObject> m_RemovedObjects = new List<RemovedObject>();

        /// <summary>
        /// Keyed by object type. Values are typed as object, so readers must cast to whatever the
        /// filling code stored.
        /// </summary>
        private Dictionary<CSObjectTypes, object> m_Dictionary = new Dictionary<CSObjectTypes, object>();

        private List<ObjectResult.Dependency> m_Dependencies = new List<ObjectResult.Dependency>();
        public List<RemovedObject> RemovedObjects
        {
            get
            {
                return this.m_RemovedObjects;
            }
        }
        public Dictionary<CSObjectTypes, object> ListDictionary
        {
            get
            {
                return this.m_Dictionary;
            }
        }
        public List<ObjectResult.Dependency> Dependencies
        {
            get
            {
                return this.m_Dependencies;
            }
        }
    }
    /// <summary>
    /// Update outcome: an identifier map plus an error code and cookie. Both start at 0 and change
    /// together only through SetErrorCode.
    /// </summary>
    public class UpdateResult
    {
        private Dictionary<int, int> _identifierMap;
        private int _cookie;
        private int _errorCode;
        public UpdateResult()
        {
            this._cookie = 0;
            this._errorCode = 0;
            this._identifierMap = new Dictionary<int, int>();
        }
        public Dictionary<int, int> Map
        {
            get
            {
                return this._identifierMap;
            }
        }
        public int Cookie
        {
            get
            {
                return this._cookie;
            }
        }
        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
        }
        public void SetErrorCode(int code, int cookie)
        {
            this._errorCode = code;
            this._cookie = cookie;
        }
    }
    /// <summary>
    /// Holds a raw object data pointer that starts null and is replaced by SetDataPtr. Nothing in
    /// this class frees it.
    /// </summary>
    internal class CObjectDataAccessor : IObjectDataAccessor
    {
        public unsafe IObjectData* m_pData;
        public unsafe CObjectDataAccessor()
        {
            this.m_pData = null;
        }
        public virtual unsafe void SetDataPtr(IObjectData* pData)
        {
            this.m_pData = pData;
        }
    }
    /// <summary>
    /// Same pattern for resource data: the pointer starts null, SetDataPtr replaces it, and this
    /// class never frees it.
    /// </summary>
    internal class CResourceDataAccessor : IResourceDataAccessor
    {
        public unsafe CResourceData* m_pData;
        public unsafe CResourceDataAccessor()
        {
            this.m_pData = null;
        }
        public virtual unsafe void SetDataPtr(CResourceData* pData)
        {
            this.m_pData = pData;
        }
    }
    /// <summary>
    /// Managed copy of one channel found by a network device search. Its strings are copied at
    /// construction, so it holds no native memory afterwards.
    /// </summary>
    public class NetworkDevicesSearchDeviceChannel
    {
        private string _indexData;
        private int _index;

        public unsafe NetworkDevicesSearchDeviceChannel(int nIndex, ElementHandle* sIndexData)
        {
            // The first pointer-sized value of the element handle is read as a character pointer,
            // and its text up to the terminating null is copied.
            var data = *(char**)sIndexData;
            this._indexData = new string(data);
            this._index = nIndex;
        }

        public string IndexData { get { return this._indexData; }  }

        public int Index { get { return this._index; } }
    }

    /// <summary>
    /// One model matched for a found device. Driver and model name are copied from native strings,
    /// and the port, secure port, credential and channel lists start empty for callers to fill.
    /// </summary>
    public class NetworkDevicesSearchDeviceModel
    {
        private string _driver;
        private string _modelName;
        private List<int> _ports;
        private List<int> _securePorts;

        private List<NetworkDevicesSearchDeviceChannel> _channels;

        private List<NetworkDevicesSearchCredential> _credentials;

        public unsafe NetworkDevicesSearchDeviceModel(ElementHandle* sDriver, ElementHandle* sModelName)
        {
            var driver = *(char**)sDriver;
            
            this._driver = new string(driver);
            this._ports = new List<int>();
            this._securePorts = new List<int>();
            this._credentials = new List<NetworkDevicesSearchCredential>();
            this._channels = new List<NetworkDevicesSearchDeviceChannel>();
            var name = *(char**)sModelName;
            this._modelName = new string(name);
        }

        

        public string Driver { get { return this._driver; } }

        public string ModelName { get { return this._modelName; } }

        public List<int> Ports { get { return this._ports; } }

        public List<int> SecurePorts { get { return this._securePorts; } }

        public List<NetworkDevicesSearchDeviceChannel> Channels { get { return this._channels; } }

        public List<NetworkDevicesSearchCredential> Credentials { get { return this._credentials; } }
    }
    /// <summary>
    /// One device found by a network search. Its address, hardware id and description are copied
    /// from native strings, and vendor and model lists start empty for callers to fill.
    /// </summary>
    public class NetworkDevicesSearchDevice
    {
        private string _address;
        private string _hardwareId;
        private string _description;
        private List<string> _vendors;
        private List<NetworkDevicesSearchDeviceModel> _models;

        public unsafe NetworkDevicesSearchDevice(ElementHandle* sAddress, ElementHandle* sHardwareId, ElementHandle* sDesc)
        {
            var address = *(char**)sAddress;
            this._address = new string(address);
            this._vendors = new List<string>();
            this._models = new List<NetworkDevicesSearchDeviceModel>();

            var hardwareId = *(char**)sHardwareId;
            this._hardwareId = new string(hardwareId);

            var text = *(char**)sDesc;
            this._description = new string(text);
        }

        public List<NetworkDevicesSearchDeviceModel> Models { get { return this._models; } }

        public List<string> Vendors { get { return this._vendors; } }

        public string Address { get { return this._address; } }

        public string HardwareId { get { return this._hardwareId; } }

        public string Description { get { return this._description; } }
    }

}
namespace VMS.Shared
{
    public partial class NetworkDevicesSearchHandle : IDisposable
    {
        /// <summary>
        /// Raw interface pointer for the network device search, handled like the host ping pointer.
        /// GetPtr returns it as is, and it must not be used after Release.
        /// </summary>
        private unsafe DVRServerCentral.ICentralServerNetworkDevicesSearch* m_pInterface;
        public unsafe DVRServerCentral.ICentralServerNetworkDevicesSearch* GetPtr()
        {
            return this.m_pInterface;
        }
        /// <summary>
        /// Both branches call Release, so the outcome does not depend on the flag.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the field before calling Marshal.Release, so repeated calls drop only one
        /// reference.
        /// </summary>
        public unsafe void Release()
        {
            DVRServerCentral.ICentralServerNetworkDevicesSearch* p = m_pInterface;
            if (p != null)
            {
                m_pInterface = null;
                System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
            }
        }
    }
}
