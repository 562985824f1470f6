/*
 * Wraps a network record, allocated by UnmanagedNetworkHolder, as a managed ICSObject and
 * IResource, and the concrete Network adds its own fields on top. All data except the DatabaseType
 * tag is read and written in place through m_pData. Unlike the layout classes, cloning copies the
 * whole record with a single CopyNetworkData call. NetworkBase sets the object type to
 * OT_LAYOUT_NETWORK, and Network reports ResourceType.Network.
 */
using System;
using System.Runtime.InteropServices;

namespace CentralServer
{
    public abstract class NetworkObjectBase : VMS.Shared.UnmanagedNetworkHolder, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Set by the constructor from the value NetworkBase passes up, and exposed through
        /// ObjectType.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;

        /// <summary>
        /// Managed-only tag that defaults to Configuration and is copied separately by
        /// CloneInstance.
        /// </summary>
        protected DatabaseType _DatabaseType;

        protected NetworkObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = CentralServer.DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual Network CloneEx()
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
        /// Ids 1..100 inclusive are system ids. For example, 100 is one and 101 is not.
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

        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Builds a fresh value on each read, so it is a snapshot of Id and ObjectType at that
        /// moment.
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
        /// One CopyNetworkData call duplicates the source record into the record that the new
        /// Network allocated in its constructor. The cast requires CreateEmpty to return a Network,
        /// and DatabaseType is copied by hand afterwards.
        /// </summary>
        protected virtual unsafe Network CloneInstance()
        {
            Network network = (Network)CreateEmpty();
            Module1.CopyNetworkData(network.m_pData, m_pData);
            network._DatabaseType = _DatabaseType;
            return network;
        }

        protected virtual object CreateEmpty()
        {
            return new Network();
        }

        /// <summary>
        /// The variant is filled from the record region starting 24 bytes in.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.FillNetworkVariant((NetworkVariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class NetworkResourceBase : NetworkObjectBase, IResource
    {
        protected NetworkResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        /// <summary>
        /// The title is copied out of the record as a new string on each read, and written through
        /// CSObjectRecord.SetTitle.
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
        /// Read-only: the value comes from the native object header.
        /// </summary>
        public virtual unsafe int ResourceVersion
        {
            get
            {
                return m_pData->ObjectHeader.ObjectVer;
            }
        }

        public abstract ResourceType Type { get; }

        /// <summary>
        /// The accessor receives the raw pointer but not ownership; the pointer is freed when this
        /// object is disposed.
        /// </summary>
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class NetworkBase : NetworkResourceBase
    {

        /// <summary>
        /// The object type passed here is OT_LAYOUT_NETWORK, and both ObjectType and ObjectId
        /// report that value.
        /// </summary>
        public NetworkBase()
            : base(OBJECT_TYPE.OT_LAYOUT_NETWORK)
        {
        }
    }

    public partial class Network : NetworkBase
    {
        public override ResourceType Type
        {
            get { return ResourceType.Network; }
        }

        /// <summary>
        /// Has no setter. Each read copies the record's null-terminated text into a new string.
        /// </summary>
        public unsafe string PublicIp
        {
            get
            {
                return new string(m_pData->PublicIp);
            }
        }

        /// <summary>
        /// Also read-only, and built from the record's text in the same way as PublicIp.
        /// </summary>
        public unsafe string LocalMask
        {
            get
            {
                return new string(m_pData->LocalMask);
            }
        }

        /// <summary>
        /// Read and written directly in the record, so clones receive it through CopyNetworkData.
        /// </summary>
        public unsafe int CertId
        {
            get
            {
                return m_pData->CertId;
            }
            set
            {
                m_pData->CertId = value;
            }
        }
    }
}
