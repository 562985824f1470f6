/*
 * Wraps a failover cluster record held in native memory behind the ICSObject and IResource
 * interfaces. Each property reads or writes the record in place through m_pData, which comes from
 * DisposableBase. The only managed state is the object type and the DatabaseType tag. The class
 * chain adds one concern per layer: identity and cloning, then resource fields such as title and
 * folder, then the fixed object type, and last the concrete resource type. Cloning gets an empty
 * instance from the overridable CreateEmpty and copies the native record into it.
 */
using System;
using System.Runtime.InteropServices;

namespace CentralServer
{
    public abstract class FailoverClusterObjectBase : VMS.Shared.DisposableBase, ICSObject
    {
        /// <summary>
        /// Serialization and the parent lookup both pass this object to CSObjectRecord, so they
        /// work on the live native record rather than a snapshot.
        /// </summary>
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }


        /// <summary>
        /// Set once by the constructor from the value each subclass passes up; ObjectType exposes
        /// it cast to CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;

        /// <summary>
        /// Kept on the managed side, outside the native record, so CloneInstance copies it
        /// separately.
        /// </summary>
        protected DatabaseType _DatabaseType;

        protected FailoverClusterObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        /// <summary>
        /// Clone and CloneEx both go through CloneInstance; Clone only returns the same result
        /// typed as object.
        /// </summary>
        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual FailoverCluster CloneEx()
        {
            return CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }

        public virtual unsafe int Id
        {
            get
            {
                return m_pData->ObjectHeader.ObjectId;
            }
            set
            {
                m_pData->ObjectHeader.ObjectId = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        /// <summary>
        /// True only for ids 1 through 100 inclusive. For example, 100 is a system id, while 101, 0
        /// and any negative id are not. The result is marshaled as a one-byte boolean.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int ObjectId = m_pData->ObjectHeader.ObjectId;
                return ObjectId <= 100 && ObjectId > 0;
            }
        }

        /// <summary>
        /// Matches the upper bound written into IsSystemObject, so the two values need to change
        /// together.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Builds a new ObjectId from the current Id and ObjectType on each read. A value taken
        /// earlier does not follow later changes to Id.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                return new ObjectId
                {
                    Id = Id,
                    Type = ObjectType
                };
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                _DatabaseType = value;
            }
        }

        /// <summary>
        /// CreateEmpty must return a FailoverCluster, or the cast throws InvalidCastException. The
        /// resource part of this record is copied over the new instance's own record, and then the
        /// managed DatabaseType is carried across, because no native copy touches it.
        /// </summary>
        protected virtual unsafe FailoverCluster CloneInstance()
        {
            FailoverCluster failoverCluster = (FailoverCluster)CreateEmpty();
            Module1.CopyResourceData((CResourceData*)failoverCluster.m_pData, (CResourceData*)m_pData);
            failoverCluster._DatabaseType = _DatabaseType;
            return failoverCluster;
        }

        protected virtual object CreateEmpty()
        {
            return new FailoverCluster();
        }

        /// <summary>
        /// Gives the fill routine the record address advanced by 4 bytes.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.FillClientUnitGroupVariant((ClientUnitGroupFields*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class FailoverClusterResourceBase : FailoverClusterObjectBase, IResource
    {
        protected FailoverClusterResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        /// <summary>
        /// Each read copies the record's null-terminated title into a new string. Writes go through
        /// CSObjectRecord.SetTitle into the native record.
        /// </summary>
        public virtual unsafe string Title
        {
            get
            {
                return new string(m_pData->Title);
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe int FolderId
        {
            get
            {
                return m_pData->FolderId;
            }
            set
            {
                m_pData->FolderId = value;
            }
        }

        /// <summary>
        /// Read-only here: the version comes from the native object header.
        /// </summary>
        public virtual unsafe int ResourceVersion
        {
            get
            {
                return m_pData->ObjectHeader.ObjectVer;
            }
        }

        public abstract ResourceType Type { get;}

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr(m_pData);
        }
    }

    public abstract class FailoverClusterBase : FailoverClusterResourceBase
    {

        /// <summary>
        /// Fixes the object type at OT_FAILOVER_CLUSTER for every subclass.
        /// </summary>
        public FailoverClusterBase()
            : base(OBJECT_TYPE.OT_FAILOVER_CLUSTER)
        {
        }
    }

    /// <summary>
    /// failover cluster resource
    /// </summary>
    public class FailoverCluster : FailoverClusterBase
    {
        /// <summary>
        /// Supplies the resource type that the resource base declares abstract.
        /// </summary>
        public override ResourceType Type
        {
            get { return ResourceType.FailoverCluster; }
        }
    }
}
