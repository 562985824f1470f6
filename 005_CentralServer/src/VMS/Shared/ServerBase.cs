/*
 * A server object owns a native server record that NativeServerHolder allocates in its constructor
 * with the size, 32 and 16. It frees the record with the same arguments on Dispose and nulls the
 * pointer, so repeated disposal does nothing. ServerBase gives that record identity, the
 * system-object test, cloning through Module1.CopyServerData, variant export and internal access
 * to the raw pointer. ServerResourceBase reads title, folder and version from the same record
 * viewed as CResourceData, and ServerResource fixes the object type to Server. Every property
 * reads or writes the record in place, so none may be used after Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NativeServerHolder : IDisposable
    {
        /// <summary>
        /// The record this holder allocated; null after FreeServerData.
        /// </summary>
        protected unsafe CentralServer.CServerData* m_pData;

        /// <summary>
        /// Ignores disposing and always releases the record.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FreeServerData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeServerHolder()
        {
            m_pData = (CentralServer.CServerData*)NativeRecord.Allocate(sizeof(CentralServer.CServerData), 32, 16);
        }

        private unsafe void FreeServerData()
        {
            CentralServer.CServerData* p = m_pData;
            if (p != null)
            {
                // Cleared before freeing, so a second call sees null and returns without freeing
                // again.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CServerData), 32, 16);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class ServerBase : NativeServerHolder, ICSObject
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

        protected ServerBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual Server CloneEx()
        {
            return CloneInstance();
        }

        #region ICSObject Members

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
                return (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
            }
            set
            {
                (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int nTemp;
                int id = (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
                // Ids 1 through 100 are system objects: 100 gives true, while 101 and 0 give
                // false.
                if (id <= LastSystemObjectId && id > 0)
                    nTemp = 1;
                else
                    nTemp = 0;
                return (byte)nTemp != 0;
            }
        }

        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId ret = default(ObjectId);

                int id = Id;
                CSObjectTypes t = ObjectType;
                ret.Type = t;
                ret.Id = id;

                return ret;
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
        #endregion

        /// <summary>
        /// The new Server's constructor allocates its own record, and CopyServerData then fills it
        /// from this one. The database type is copied separately because it is not part of the
        /// record.
        /// </summary>
        protected virtual unsafe Server CloneInstance()
        {
            Server newObj = (Server)CreateEmpty();
            Module1.CopyServerData(newObj.m_pData, m_pData);
            newObj._DatabaseType = _DatabaseType;
            return newObj;
        }

        protected virtual object CreateEmpty()
        {
            return new Server();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Server variant export starts 24 bytes into the record, unlike the 4-byte offset used
            // for connections and groups.
            Module1.SetServerAsVariant((ServerVariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }

        /// <summary>
        /// Returns the live pointer, so writes through it change this object's record, and it is
        /// null after Dispose.
        /// </summary>
        internal unsafe CServerData* GetNativeData()
        {
            return m_pData;
        }
    }

    public abstract class ServerResourceBase : ServerBase, IResource
    {
        protected ServerResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get
            {
                return new string((char*)((*(global::CentralServer.CResourceData*)m_pData).Title.m_T));
            }
            // Title is written through CSObjectRecord.SetTitle; the getter copies the buffer up to
            // its first null.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe int FolderId
        {
            get
            {
                return (*(global::CentralServer.CResourceData*)m_pData).g_nFolderId;
            }
            set
            {
                (*(global::CentralServer.CResourceData*)m_pData).g_nFolderId = value;
            }
        }

        public virtual unsafe int ResourceVersion
        {
            get
            {
                return (*(global::CentralServer.CResourceData*)m_pData).VmsObjectHeader.g_nVersion;
            }
        }

        public abstract ResourceType Type
        {
            get;
        }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class ServerResource : ServerResourceBase
    {
        /// <summary>
        /// Any server built through this constructor is tagged OBJECT_TYPE.Server, so clones get
        /// the same tag without copying m_ObjectType.
        /// </summary>
        public ServerResource()
            : base(OBJECT_TYPE.Server)
        {
        }
    }
}
