/*
 * A connection object owns a native connection record that NativeConnectionHolder allocates in its
 * constructor and frees on Dispose, nulling the pointer so a second Dispose does nothing.
 * ConnectionBase layers the shared object behaviour on that record. This covers identity read from
 * a raw int at byte offset 4, the system-object test, cloning through Module1.CopyConnectionData
 * and export to a variant array. Serialization and the parent id are delegated to CSObjectRecord.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NativeConnectionHolder : IDisposable
    {
        /// <summary>
        /// The native record owned by this holder; null once freed.
        /// </summary>
        protected unsafe CentralServer.CConnectionData* m_pData;

        /// <summary>
        /// Frees the record whether disposing is true or false.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FreeConnectionData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeConnectionHolder()
        {
            // The same size and the value 12 are passed to NativeRecord.Free when the record is
            // released.
            m_pData = (CentralServer.CConnectionData*)NativeRecord.Allocate(sizeof(CentralServer.CConnectionData), 12);
        }

        private unsafe void FreeConnectionData()
        {
            CentralServer.CConnectionData* p = m_pData;
            if (p != null)
            {
                // The field is cleared before the free call, so a later Dispose finds null and
                // skips freeing the same block again.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CConnectionData), 12);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class ConnectionBase : NativeConnectionHolder, ICSObject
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

        protected ConnectionBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual Connection CloneEx()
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
                // Unlike the other object bases, the id is read as a raw int 4 bytes into the
                // connection record rather than through the CObjectData header.
                return *(int*)((byte*)m_pData + 4);
            }
            set
            {
                *(int*)((byte*)m_pData + 4) = value;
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
                int id = *(int*)((byte*)m_pData + 4);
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

        protected virtual unsafe Connection CloneInstance()
        {
            // A clone gets its own record from its constructor and then receives a copy of this
            // one's contents. The cast throws InvalidCastException if an override of CreateEmpty
            // returns another type.
            Connection newObj = (Connection)CreateEmpty();
            Module1.CopyConnectionData(newObj.m_pData, m_pData);
            newObj._DatabaseType = _DatabaseType;
            return newObj;
        }

        protected virtual object CreateEmpty()
        {
            return new Connection();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The variant export starts at the same 4-byte offset that Id uses.
            Module1.SetConnectionAsVariant((ConnectionVariantData*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
        }
    }
}
