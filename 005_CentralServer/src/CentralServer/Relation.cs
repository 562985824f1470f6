using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

/// <summary>
/// Base class for relations between objects.
/// RELATION_TYPE is not declared as property getter, because then property is not settable
/// and this property is set when class is constructed.
/// </summary>
namespace CentralServer
{
    public partial class Relation: VersionedObject
    {
        public Relation()
            : base((OBJECT_TYPE)CSObjectTypes.Relation)
        {
        }

        public override int GetParentResourceId()
        {
            return ParentId;
        }

        /// <summary>
        /// Both IDs read and write native memory directly, so they may only be used while the
        /// native data is allocated, not after Dispose.
        /// </summary>
        public unsafe int ParentId { get => (int)m_pData->ParentId; set => m_pData->ParentId = value; }
        public unsafe int ChildId { get => (int)m_pData->ChildId; set => m_pData->ChildId = value; }
    }

    /// <summary>
    /// Adds a read-only version read from native data.
    /// </summary>
    public abstract class VersionedObject: ObjectBase
    {
        protected VersionedObject(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }

        public virtual unsafe int ObjectVersion
        {
            get
            {
                return (int)m_pData->Version;
            }
        }
    }

    public abstract class ObjectBase: NativeDisposable, ICSObject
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
        /// New objects always target the Configuration database until DatabaseType is changed.
        /// </summary>
        protected ObjectBase(OBJECT_TYPE ObjectType) : base()
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        /// <summary>
        /// Clone and cast implementation.
        /// </summary>
        public virtual object Clone()
        {
            return CloneInstance();
        }

        /// <summary>
        /// The cast matches CloneInstance, which already returns Relation.
        /// </summary>
        public virtual Relation CloneEx()
        {
            return (Relation)CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }

        public virtual unsafe int Id
        {
            get
            {
                return (int)m_pData->ID;
            }
            set
            {
                m_pData->ID = value;
            }
        }

        /// <summary>
        /// New style database access.
        /// </summary>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        /// <summary>
        /// System object IDs are reserved and are not available for use by application, but must remain
        /// fixed for client to initialize properly. List of IDs:
        /// 1. Active user (set as current user when client is initialized).
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get 
            {
                int Id = (int)m_pData->ID;
                // IDs 1 to 100 are reserved; 0 and negatives are not system IDs. For example ID
                // 100 is a system ID and ID 101 is not.
                return Id <= LastSystemObjectId && Id>0;
            }
        }

        /// <summary>
        /// Get last archiver system object ID.
        /// </summary>
        public static int LastSystemObjectId { get => 100; }

        /// <summary>
        /// To find objects by links it is necessary to identify entries in Group tables.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                // Snapshot of type and ID; later changes to Id do not update a returned value.
                ObjectId objectId = default;
                int nId = Id;
                CSObjectTypes objectType = ObjectType;

                objectId.Type = objectType;
                objectId.Id = nId;
                return objectId;
            }
        }

        /// <summary>
        /// Specify Configuration or Telemetry database to operate on.
        /// </summary>
        public virtual DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set {
                _DatabaseType = value;
            }
        }

        /// <summary>
        /// To implement cloning.
        /// </summary>
        protected virtual unsafe Relation CloneInstance()
        {
            // CreateEmpty is overridable but its result is cast to Relation, so an override must
            // return a Relation or this throws InvalidCastException.
            Relation relation = (Relation)this.CreateEmpty();
            
            var pSrcData = this.m_pData;
            var pDstData = relation.m_pData;

            // Copies only ID, ParentId, ChildId and Version; any other native data in a subclass
            // has to be copied by its override.
            pDstData->ID = pSrcData->ID;
            pDstData->ParentId = pSrcData->ParentId;
            pDstData->ChildId = pSrcData->ChildId;
            pDstData->Version = pSrcData->Version;

            // The clone keeps the same database target as its source.
            relation._DatabaseType = this._DatabaseType;

            
            return relation;
        }

        protected virtual object CreateEmpty()
        {
            return new Relation();
        }

        /// <summary>
        /// To set relation data as VARIANT.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        { 
            // Passes the address of ID as the start of a variant list, so the native conversion
            // depends on the field layout that begins at ID.
            NativeMethods.ToVariantArray((VariantListHandleC*)&m_pData->ID, (NativeLists.CComVariantArray*)vData);
        }
    }
}

namespace VMS.Shared
{
    public partial class NativeDisposable : IDisposable
    {
        /// <summary>
        /// Native data owned by this object; it is released in Dispose through FreeData.
        /// </summary>
        protected unsafe CentralServer.CRelationData* m_pData;

        /// <summary>
        /// Lets this method catch corrupted-state exceptions that .NET Framework 4.8 would
        /// otherwise not deliver to managed handlers.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Frees the native data whether disposing is true or false.
            FreeData();
        }

        public void Dispose()
        {
            Dispose(true);
            // The native data has already been released, so the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeDisposable()
        {
            m_pData = (CentralServer.CRelationData*)NativeRecord.Allocate(sizeof(CentralServer.CRelationData), 4);
        }

        private unsafe void FreeData()
        {
            CentralServer.CRelationData* p = m_pData;
            if (p != null)
            {
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CRelationData), 4);
            }
        }
    }
}
