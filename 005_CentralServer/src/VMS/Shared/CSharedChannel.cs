/*
 * Wraps shared channels and data sources as managed classes over native records. NativeDisposable2
 * and DataSourceNativeBase each allocate their record on construction and free it on Dispose; the
 * shared-channel record also holds a configuration VARIANT that is cleared first.
 * SharedChannelBase and DataSourceBase give both types the same ICSObject surface: id from the
 * record, object type and DatabaseType in managed fields, serialization through CSObjectRecord,
 * and cloning by copying the record natively into an empty object. SharedChannel adds typed
 * setters that stamp the channel type before storing an RTMP configuration.
 */
using System;

namespace VMS.Shared
{
    public partial class NativeDisposable2 : IDisposable
    {
        /// <summary>
        /// Owned native record for a shared channel; it is null after FreeNative, and no property
        /// that reads it may be used after Dispose.
        /// </summary>
        protected unsafe CentralServer.CSharedChannelData* m_pData;

        protected virtual void Dispose(bool disposing)
        {
            FreeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>The record is 44 bytes, as CopySharedChannelData copies it: the configuration VARIANT at 24.</summary>
        protected unsafe NativeDisposable2()
        {
            m_pData = (CentralServer.CSharedChannelData*)NativeRecord.Allocate(sizeof(CentralServer.CSharedChannelData), 44);
        }

        private unsafe void FreeNative()
        {
            CentralServer.CSharedChannelData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                // The VARIANT at offset 24 is cleared before the block is freed, so whatever it
                // holds is released rather than left behind in freed memory; m_pData was nulled
                // just before, which makes a second Dispose a no-op.
                Module1.VariantClear((tagVARIANT*)((byte*)p + 24));
                NativeRecord.Free(p, sizeof(CentralServer.CSharedChannelData), 44);
            }
        }
    }

    public partial class DataSourceNativeBase : IDisposable
    {
        protected unsafe CentralServer.CDataSourceData* m_pData;

        protected virtual void Dispose(bool disposing)
        {
            FreeDataSourceNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe DataSourceNativeBase()
        {
            // Same allocation pattern as the profile record; FreeDataSourceNative frees it without
            // clearing any VARIANT.
            m_pData = (CentralServer.CDataSourceData*)NativeRecord.Allocate(sizeof(CentralServer.CDataSourceData), 32, 16);
        }

        private unsafe void FreeDataSourceNative()
        {
            CentralServer.CDataSourceData* p = m_pData;
            if (p != null)
            {
                // Cleared before freeing so repeated Dispose calls do nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CDataSourceData), 32, 16);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class SharedChannelBase : VMS.Shared.NativeDisposable2, ICSObject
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

        /// <summary>
        /// New channels start in the configuration database; the object type passed in decides what
        /// ObjectType reports.
        /// </summary>
        protected SharedChannelBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual SharedChannel CloneEx()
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
                int nId = m_pData->m_nId;
                // System objects are ids 1 to 100 inclusive: id 100 is a system object and 101 is
                // not.
                return nId <= 100 && nId > 0;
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
                ObjectId uID = default(ObjectId);
                int id = Id;
                CSObjectTypes objectType = ObjectType;
                uID.Type = objectType;
                uID.Id = id;
                return uID;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <summary>
        /// CreateEmpty supplies a SharedChannel with its own freshly allocated record, the native
        /// copy fills that record from this one, and DatabaseType is copied separately since it is
        /// a managed field. The cast throws InvalidCastException if an override returns another
        /// type.
        /// </summary>
        protected virtual unsafe SharedChannel CloneInstance()
        {
            SharedChannel SharedChannel1 = (SharedChannel)this.CreateEmpty();
            Module1.CopySharedChannelData(SharedChannel1.m_pData, this.m_pData);
            SharedChannel1._DatabaseType = this._DatabaseType;
            return SharedChannel1;
        }

        protected virtual object CreateEmpty()
        {
            return new SharedChannel();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the address of the record's m_nId field as the start of the variant data,
            // rather than a fixed byte offset.
            Module1.SetSharedChannelAsVariant((ChannelVariantData2*)&(this.m_pData->m_nId), (NativeLists.CComVariantArray*)vData);
        }
    }

    public partial class SharedChannel : SharedChannelBase, IEnableable
    {
        /// <summary>
        /// The object type comes from CSObjectTypes.SharedChannel cast to OBJECT_TYPE, so
        /// ObjectType converts it back to the same value.
        /// </summary>
        public SharedChannel()
            : base((OBJECT_TYPE)CSObjectTypes.SharedChannel)
        {
        }

        public unsafe bool UseSubstream
        {
            // Any non-zero stored value reads as true here, while IsEnabled treats only 1 as true:
            // a stored 2 reads true for UseSubstream but false for IsEnabled. Both setters write
            // only 1 or 0.
            get => this.m_pData->m_bUseSubstream != 0;
            set => this.m_pData->m_bUseSubstream = value ? 1 : 0;
        }

        public virtual unsafe bool IsEnabled
        {
            get => this.m_pData->m_bEnabled == 1;
            set => this.m_pData->m_bEnabled = value ? 1 : 0;
        }

        public unsafe int SourceId
        {
            get => this.m_pData->m_nSourceId;
            set => this.m_pData->m_nSourceId = value;
        }

        /// <summary>
        /// Read-only; in this class the three Set...Config methods write it.
        /// </summary>
        public unsafe SharedChannelTypes Type => (SharedChannelTypes)this.m_pData->m_enType;

        /// <summary>
        /// Returns the same result as GetConfigAsGenericRtmp without checking that Type is YouTube;
        /// GetConfigAsWowza below does the same.
        /// </summary>
        public GenericRtmpConfig GetConfigAsYoutube()
        {
            return GetConfigAsGenericRtmp();
        }

        public GenericRtmpConfig GetConfigAsWowza()
        {
            return GetConfigAsGenericRtmp();
        }

        /// <summary>
        /// The type tag is written before SetConfig runs, so the record already names the target
        /// when the configuration is stored; the three setters differ only in that tag.
        /// </summary>
        public unsafe void SetYoutubeConfig(GenericRtmpConfig config)
        {
            this.m_pData->m_enType = SharedChannelType.TT_YouTube;
            SetConfig(config);
        }

        public unsafe void SetWowzaConfig(GenericRtmpConfig config)
        {
            this.m_pData->m_enType = SharedChannelType.TT_Wowza;
            this.SetConfig(config);
        }

        public unsafe void SetGenericRtmpConfig(GenericRtmpConfig config)
        {
            this.m_pData->m_enType = SharedChannelType.TT_GenericRTMP;
            this.SetConfig(config);
        }
    }

    /// <summary>
    /// Mirrors SharedChannelBase for data sources: the same identity, serialization and cloning
    /// logic over a CDataSourceData record.
    /// </summary>
    public abstract class DataSourceBase : VMS.Shared.DataSourceNativeBase, ICSObject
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

        protected DataSourceBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual DataSource CloneEx()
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
                int nId = m_pData->m_nId;
                return nId <= 100 && nId > 0;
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
                ObjectId uID = default(ObjectId);
                int id = Id;
                CSObjectTypes objectType = ObjectType;
                uID.Type = objectType;
                uID.Id = id;
                return uID;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <summary>
        /// Clones through CreateEmpty and CopyDataSourceData, then carries DatabaseType over by
        /// hand.
        /// </summary>
        protected virtual unsafe DataSource CloneInstance()
        {
            DataSource DataSource1 = (DataSource)this.CreateEmpty();
            Module1.CopyDataSourceData(DataSource1.m_pData, this.m_pData);
            DataSource1._DatabaseType = this._DatabaseType;
            return DataSource1;
        }

        protected virtual object CreateEmpty()
        {
            return new DataSource();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Unlike the channel, the variant data here is addressed as 24 bytes into the record.
            Module1.SetDataSourceAsVariant((DataSourceVariantData*)((byte*)this.m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class ResourceObjectBase6 : DataSourceBase, IResource
    {
        protected ResourceObjectBase6(OBJECT_TYPE ObjectType) : base(ObjectType)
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

    public abstract class DataSourceResource : ResourceObjectBase6
    {
        public DataSourceResource() : base(OBJECT_TYPE.OT_DATA_SOURCE)
        {
        }
    }

    public abstract class EnableableDataSourceResource : DataSourceResource, IEnableable
    {
        public virtual unsafe bool IsEnabled
        {
            // Only a stored 1 counts as enabled; other non-zero values read as false.
            get => this.m_pData->m_bEnabled == 1;
            set => this.m_pData->m_bEnabled = value ? 1 : 0;
        }
    }

    public class DataSource : EnableableDataSourceResource
    {
        public unsafe int ProfileId
        {
            get => this.m_pData->m_nProfileId;
            set => this.m_pData->m_nProfileId = value;
        }

        public unsafe int ServerId
        {
            get => this.m_pData->m_nServerId;
            set => this.m_pData->m_nServerId = value;
        }

        /// <summary>
        /// Read-only; no setter here changes the data source type.
        /// </summary>
        public unsafe DataSourceTypes DataSourceType => (DataSourceTypes)this.m_pData->m_enType;
    }
}
