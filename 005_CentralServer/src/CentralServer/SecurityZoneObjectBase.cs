/*
 * Abstract base that ties the native security-zone record in m_pData to ICSObject. CSObjectRecord
 * handles serialization and parent lookup, Id is the int at offset 8, the constructor fixes the
 * object-type tag, and the database type defaults to Configuration. Cloning makes a
 * SecurityZoneConfig through CreateEmpty, copies the native record with the security-item copy
 * routine, and then copies the managed database type, which lives outside the native record.
 */
using System.Runtime.InteropServices;
using VMS.Shared;
using ClientSessions;

namespace CentralServer
{
    public abstract class SecurityZoneObjectBase : SecurityZoneNativeBase, ICSObject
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
        protected SecurityZoneObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }
        public virtual object Clone() => CloneInstance();
        public virtual SecurityZoneConfig CloneEx() => CloneInstance();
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
                // Ids 1 to 100 inclusive are system objects, matching LastSystemObjectId; 0,
                // negatives and anything above 100 are not.
                var cs = *(int*)((nint)m_pData + 8);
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
        protected virtual unsafe SecurityZoneConfig CloneInstance()
        {
            // A CreateEmpty override must return a SecurityZoneConfig, or this cast throws
            // InvalidCastException.
            var data = (SecurityZoneConfig)CreateEmpty();
            Module1.CopySecurityItem((CSecurityItem*)data.m_pData, (CSecurityItem*)m_pData);
            data._DatabaseType = _DatabaseType;
            return data;
        }
        protected virtual object CreateEmpty() => new SecurityZoneConfig();
        /// <summary>
        /// Uses the same door variant helper as doors, starting 24 bytes into this record.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.SetDoorConfigAsVariant((NativeSecurityVariantArrayDoor*)((nint)m_pData + 24), (NativeLists.CComVariantArray*)vData);
    }
}
