/*
 * A user object owns a native user record that NativeUserHolder allocates in its constructor with
 * the size, 32 and 16. It frees the record with the same arguments on Dispose and sets the pointer
 * to null, so a second Dispose does nothing. UserBase adds identity from the record header, the
 * system-object test, cloning through Module1.CopyUserData and variant export. UserResourceBase
 * adds title, folder and version read from the same record viewed as CResourceData, and
 * UserResource tags the object as OBJECT_TYPE.User. Properties work on the record in place, so
 * none may be read after Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NativeUserHolder : IDisposable
    {
        /// <summary>
        /// The record this holder allocated and frees; null once released.
        /// </summary>
        protected unsafe CentralServer.CUserData* m_pData;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FreeUserData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeUserHolder()
        {
            // Allocated before any derived constructor body runs, so UserBase and User can use the
            // record as soon as they are built.
            m_pData = (CentralServer.CUserData*)NativeRecord.Allocate(sizeof(CentralServer.CUserData), 32, 16);
        }

        private unsafe void FreeUserData()
        {
            CentralServer.CUserData* p = m_pData;
            if (p != null)
            {
                // Clearing the field first makes FreeUserData do nothing on a repeated call.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CUserData), 32, 16);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class UserBase : NativeUserHolder, ICSObject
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
        /// Set by the constructor from UserResource and read back by ObjectType as CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE m_ObjectType;
        protected DatabaseType _DatabaseType;

        protected UserBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual User CloneEx()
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
                // Ids 1 to 100 inclusive count as system users, so 42 gives true while 0 or -1
                // give false.
                int id = (*(global::CentralServer.CObjectData*)m_pData).VmsObjectHeader.g_nId;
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
        /// The clone is a new User whose constructor allocates a fresh record; CopyUserData fills
        /// it from this one. The database type, held outside the record, is copied afterwards. An
        /// override of CreateEmpty must return a User, or the cast throws InvalidCastException.
        /// </summary>
        protected virtual unsafe User CloneInstance()
        {
            User newObj = (User)CreateEmpty();
            Module1.CopyUserData(newObj.m_pData, m_pData);
            newObj._DatabaseType = _DatabaseType;
            return newObj;
        }

        protected virtual object CreateEmpty()
        {
            return new User();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // User variant export starts 24 bytes into the record, the same offset used for
            // servers.
            Module1.SetUserAsVariant((UserVariantData*)((byte*)m_pData + 24), (NativeLists.CComVariantArray*)vData);
        }
    }

    public abstract class UserResourceBase : UserBase, IResource
    {
        protected UserResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get
            {
                return new string((char*)((*(global::CentralServer.CResourceData*)m_pData).Title.m_T));
            }
            // Title changes go through CSObjectRecord.SetTitle rather than a direct write to the
            // buffer.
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
            // The version comes from the record header and is read-only here.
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

    public abstract class UserResource : UserResourceBase
    {
        public UserResource()
            : base(OBJECT_TYPE.User)
        {
        }
    }
}
