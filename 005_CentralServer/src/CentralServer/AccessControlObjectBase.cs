/*
 * Abstract base that ties the native access-control record in m_pData to ICSObject. Serialization
 * and parent lookup go to CSObjectRecord, the Id is the int at offset 8, the constructor fixes the
 * object-type tag, and the database type starts as Configuration. Cloning calls CreateEmpty to get
 * a fresh AccessControlConfig with its own native buffer, copies the record into it natively, then
 * carries over the managed database type.
 */
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public abstract class AccessControlObjectBase : NativeResourceBase, ICSObject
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
        protected AccessControlObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }
        public virtual object Clone() => CloneInstance();
        public virtual AccessControlConfig CloneEx() => CloneInstance();
        public virtual CSObjectTypes ObjectType => (CSObjectTypes)m_ObjectType;
        public virtual unsafe int Id
        {
            get => *(int*)((nint)m_pData + 8);
            set => *(int*)((nint)m_pData + 8) = value;
        }
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var cs = *(int*)((nint)m_pData + 8);
                // Ids 1 to 100 inclusive count as system objects, matching LastSystemObjectId; 0,
                // negatives and 101 do not.
                return cs <= 100 && cs > 0;
            }
        }
        public static int LastSystemObjectId => 100;
        public virtual ObjectId ObjectId
        {
            get
            {
                var num = Id;
                var objectType = ObjectType;
                return new ObjectId()
                {
                    Type = objectType,
                    Id = num
                };
            }
        }
        public virtual DatabaseType DatabaseType
        {
            get => _DatabaseType;
            set => _DatabaseType = value;
        }
        protected virtual unsafe AccessControlConfig CloneInstance()
        {
            // A CreateEmpty override must return an AccessControlConfig, or this cast throws
            // InvalidCastException.
            var data = (AccessControlConfig)CreateEmpty();
            Module1.CopyAccessControlData(data.m_pData, m_pData);
            // The database type is a managed field rather than part of the native record, so the
            // native copy does not carry it.
            data._DatabaseType = _DatabaseType;
            return data;
        }
        protected virtual object CreateEmpty() => new AccessControlConfig();
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.SetAccessControlAsVariant((NativeSecurityVariantArray*)((nint)m_pData + 24), (NativeLists.CComVariantArray*)vData);
    }
}
