/*
 * Wraps a report configuration as managed objects over a native CReportConfigData record.
 * ReportConfigNativeBase allocates the record on construction, frees it on Dispose and exposes the
 * raw pointer internally. ReportConfigBase2 adds the shared ICSObject identity, serialization and
 * cloning, and ReportResourceBase adds title, folder and version. ReportConfig maps the
 * report-specific fields, converting enums to and from stored ints.
 */
using System;

namespace VMS.Shared
{
    public partial class ReportConfigNativeBase : IDisposable
    {
        protected unsafe CentralServer.CReportConfigData* m_pData;

        protected virtual void Dispose(bool disposing)
        {
            FreeReportNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the raw record pointer; the record is freed on Dispose, so callers must not keep
        /// this pointer past that.
        /// </summary>
        internal unsafe CentralServer.CReportConfigData* GetData()
        {
            return m_pData;
        }

        protected unsafe ReportConfigNativeBase()
        {
            m_pData = (CentralServer.CReportConfigData*)NativeRecord.Allocate(sizeof(CentralServer.CReportConfigData), 32, 16);
        }

        private unsafe void FreeReportNative()
        {
            CentralServer.CReportConfigData* p = m_pData;
            if (p != null)
            {
                // Nulled before freeing so a second Dispose skips the free.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CReportConfigData), 32, 16);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class ReportConfigBase2 : VMS.Shared.ReportConfigNativeBase, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;
        protected ReportConfigBase2(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual ReportConfig CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }

        public virtual unsafe int Id
        {
            get => m_pData->m_nId;
            set => m_pData->m_nId = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            get
            {
                int Id = m_pData->m_nId;
                // Ids 1 to 100 count as system objects; 0 and negative ids do not.
                return Id <= 100 && Id > 0;
            }
        }

        public static int LastSystemObjectId
        {
            get { return 100; }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId Obj = new ObjectId();
                int Id = this.Id;
                CSObjectTypes ObjectType = this.ObjectType;
                Obj.Type = ObjectType;
                Obj.Id = Id;
                return Obj;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <summary>
        /// Copies the native record into a fresh ReportConfig from CreateEmpty and carries the
        /// managed DatabaseType over separately; the cast throws if an override returns another
        /// type.
        /// </summary>
        protected virtual unsafe ReportConfig CloneInstance()
        {
            ReportConfig reportConfig = (ReportConfig)this.CreateEmpty();
            Module1.CopyReportConfigData(reportConfig.m_pData, this.m_pData);
            reportConfig._DatabaseType = this._DatabaseType;
            return reportConfig;
        }

        protected virtual object CreateEmpty()
        {
            return new ReportConfig();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The variant data starts 24 bytes into the report record.
            Module1.SetReportConfigAsVariant((ReportVariantData*)((byte*)this.m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class ReportResourceBase : ReportConfigBase2, IResource
    {
        protected ReportResourceBase(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get => new string((char*)this.m_pData->m_pstrTitle);
            set => global::CentralServer.CSObjectRecord.SetTitle(m_pData, value);
        }

        public virtual unsafe int FolderId
        {
            get => m_pData->m_nFolderId;
            set => m_pData->m_nFolderId = value;
        }

        public virtual unsafe int ResourceVersion => this.m_pData->m_nDbVersionId;

        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class ReportResource : ReportResourceBase
    {
        public ReportResource() : base(OBJECT_TYPE.OT_REPORT_CONFIG)
        {
        }
    }

    public class ReportConfig : ReportResource
    {
        public unsafe ReportTypes ReportType
        {
            // Casts the stored int without a range check, so unknown values pass through as
            // unnamed enum values.
            get => (ReportTypes)this.m_pData->m_nReportType;
            set => this.m_pData->m_nReportType = (int)value;
        }

        public unsafe bool Auto
        {
            // Only a stored 1 reads as true; the setter writes 1 or 0.
            get => this.m_pData->m_bAuto == 1;
            set => this.m_pData->m_bAuto = value ? 1 : 0;
        }

        public unsafe int MailServerId
        {
            get => this.m_pData->m_nMailServerId;
            set => this.m_pData->m_nMailServerId = value;
        }

        /// <summary>
        /// Read-only; each get builds a new string from the native pointer.
        /// </summary>
        public unsafe string Email => new string((char*)this.m_pData->m_pstrEMail);

        public unsafe ReportDateRanges DateRange
        {
            get => (ReportDateRanges)this.m_pData->m_nDateRange;
            set => this.m_pData->m_nDateRange = (int)value;
        }

        public unsafe ReportExecutionIntervals ExecutionInterval
        {
            get => (ReportExecutionIntervals)this.m_pData->m_nExecutionInterval;
            set => this.m_pData->m_nExecutionInterval = (int)value;
        }

        /// <summary>
        /// Also read-only and rebuilt from the record on every get.
        /// </summary>
        public unsafe string ReportParameters => new string((char*)this.m_pData->m_pstrReportParameters);
    }
}
