/*
 * Exposes a native CUserProfileData record as a managed UserProfile. NativeUserProfileWrapper
 * allocates the block when constructed and frees it once, through Dispose or the finalizer.
 * UserProfileBase adds identity, the system-object range, cloning and accessor hooks, and
 * UserProfile reads and writes its ids and permission sets at fixed byte offsets. Cloning asks
 * CreateEmpty for a fresh UserProfile, copies the native block into it with
 * SCUserProfileStructCopy and copies DatabaseType separately, since that value lives only in the
 * managed object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VMS.Shared
{
    public partial class NativeUserProfileWrapper : IDisposable
    {
        protected unsafe CentralServer.CUserProfileData* m_pData;

        ~NativeUserProfileWrapper() => Dispose(false);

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

        protected unsafe NativeUserProfileWrapper()
        {
            // Allocation here and release in FreeData use matching size and arguments, and the
            // pointer stays valid until disposal.
            m_pData = (CentralServer.CUserProfileData*)NativeRecord.Allocate(sizeof(CentralServer.CUserProfileData), 32);
        }

        private unsafe void FreeData()
        {
            CentralServer.CUserProfileData* p = m_pData;
            if (p != null)
            {
                // Clearing the pointer before Free means repeated disposal frees nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CUserProfileData), 32);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class UserProfileBase : NativeUserProfileWrapper, ICSObject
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

        protected UserProfileBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual UserProfile CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes)m_ObjectType;

        public virtual unsafe int Id
        {
            get => m_pData->m_Base.id;
            set => m_pData->m_Base.id = value;
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);

        /// <summary>
        /// Ids 1 to 100 count as system objects: 1 and 100 do, while 0 and 101 do not.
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

        protected virtual unsafe UserProfile CloneInstance()
        {
            // The cast requires CreateEmpty to return a UserProfile; a derived override returning
            // another type makes the clone throw.
            var userProfile = (UserProfile)CreateEmpty();
            Module1.SCUserProfileStructCopy(userProfile.m_pData, m_pData);
            userProfile._DatabaseType = _DatabaseType;
            return userProfile;
        }

        protected virtual object CreateEmpty() => new UserProfile();

        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.PutSCUserProfileObjectToArray((EventValues*)((byte*)m_pData + 4), (NativeLists.CComVariantArray*)vData);
    }

    public partial class UserProfile : UserProfileBase
    {
        public UserProfile()
            : base((OBJECT_TYPE)CSObjectTypes.UserProfile)
        {
        }

        public unsafe int ResourceId
        {
            // Resource id stored as the int at byte offset 8 of the block.
            get => *(int*)((byte*)m_pData + 8);
            set => *(int*)((byte*)m_pData + 8) = value;
        }

        public unsafe int ScheduleId
        {
            get => *(int*)((byte*)m_pData + 24);
            set => *(int*)((byte*)m_pData + 24) = value;
        }

        public unsafe Flags<AdminPermissions> GetAdminPermissionFlags()
        {
            // Built from a pointer to the permission set at offset 12 of the block.
            return new Flags<AdminPermissions>((CPermissionSet*)((byte*)m_pData + 12));
        }

        public unsafe Flags<GlobalUserPermissions> GetGlobalUserPermissionFlags()
        {
            // The flags are built from the int value at offset 20, so the returned object is not
            // tied to the block; changes must be written back with SetGlobalUserPermissionFlags.
            return new Flags<GlobalUserPermissions>(*(int*)((byte*)m_pData + 20));
        }

        public unsafe void SetGlobalUserPermissionFlags(Flags<GlobalUserPermissions> flags)
        {
            // Stores the flags' int value at offset 20, the same field that
            // GetGlobalUserPermissionFlags reads.
            int value = flags.Value;
            *(int*)((byte*)m_pData + 20) = value;
        }
    }
}
