/*
 * Exposes a native CServerStorageData record as a managed ServerStorage object.
 * NativeServerStorageWrapper allocates the block on construction and frees it once, on Dispose or
 * finalization. ServerStorageBase adds the shared identity, system-object check, cloning and
 * accessor hooks, and ServerStorage reads its server id and title at fixed offsets. Clone creates
 * an empty ServerStorage through CreateEmpty, copies the native block into it with
 * CopyServerStorageData and carries the DatabaseType across.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using CentralServer.Audit;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NativeServerStorageWrapper : IDisposable
    {
        protected unsafe CentralServer.CServerStorageData* m_pData;

        ~NativeServerStorageWrapper() => Dispose(false);

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FreeData();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected unsafe NativeServerStorageWrapper()
        {
            // The block is allocated up front with the same size and arguments that FreeData
            // passes back when releasing it, so the two calls must be kept matched.
            m_pData = (CentralServer.CServerStorageData*)NativeRecord.Allocate(sizeof(CentralServer.CServerStorageData), 24, 16);
        }

        private unsafe void FreeData()
        {
            CentralServer.CServerStorageData* p = m_pData;
            if (p != null)
            {
                // Nulling the pointer first turns a second Dispose, or the finalizer running after
                // Dispose, into a no-op.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CServerStorageData), 24, 16);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class ServerStorageBase : NativeServerStorageWrapper, ICSObject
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

        protected ServerStorageBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual ServerStorage CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes)m_ObjectType;

        public virtual unsafe int Id
        {
            get => m_pData->m_Base.id;
            set => m_pData->m_Base.id = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);

        /// <summary>
        /// True only for ids 1 to 100: for example, 100 is a system object, while 0 and 101 are
        /// not.
        /// </summary>
        public virtual unsafe bool IsSystemObject => m_pData->m_Base.id <= LastSystemObjectId && m_pData->m_Base.id > 0;

        public static int LastSystemObjectId => 100;

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId result = default;
                int id = Id;
                CSObjectTypes objectType = ObjectType;
                result.Type = objectType;
                result.Id = id;
                return result;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get => _DatabaseType;
            set => _DatabaseType = value;
        }

        protected virtual unsafe ServerStorage CloneInstance()
        {
            var serverStorage = (ServerStorage)CreateEmpty();
            // The cast above requires CreateEmpty to return a ServerStorage. The native copy then
            // fills its block, and DatabaseType is copied separately because it is held only in
            // the managed object.
            Module1.CopyServerStorageData(serverStorage.m_pData, m_pData);
            serverStorage._DatabaseType = _DatabaseType;
            return serverStorage;
        }

        protected virtual object CreateEmpty() => new ServerStorage();

        /// <summary>
        /// The variant conversion receives the block starting at byte offset 4.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.PutSCServerStorageObjectToArray((NativeStorageData*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
    }

    public partial class ServerStorage : ServerStorageBase
    {
        public ServerStorage()
            : base((OBJECT_TYPE)CSObjectTypes.ServerStorage)
        {
        }

        public unsafe int ServerId
        {
            get => *(int*)((byte*)m_pData + 12);
            set => *(int*)((byte*)m_pData + 12) = value;
        }

        /// <summary>
        /// Read-only: the title is copied from the char pointer at offset 16 into a new string on
        /// each access, and this type offers no setter.
        /// </summary>
        public unsafe string Title => new string(*(char**)((byte*)m_pData + 16));
    }
}
