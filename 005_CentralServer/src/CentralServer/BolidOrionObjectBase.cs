/*
 * Abstract base that ties the native Bolid Orion record in m_pData to ICSObject. Serialization and
 * parent lookup go to CSObjectRecord, Id is the int at offset 8, the constructor sets the
 * object-type tag once, and the database type starts as Configuration. Clone and CloneEx build a
 * BolidOrionConfig through CreateEmpty, copy the native record into its buffer with the
 * access-control copy routine, and then copy the managed database type.
 */
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public abstract class BolidOrionObjectBase : BolidOrionNativeBase, ICSObject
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
        protected BolidOrionObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }
        public virtual object Clone() => CloneInstance();
        public virtual BolidOrionConfig CloneEx() => CloneInstance();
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
                // True only for Ids 1 to 100 inclusive; an Id of 0 or below is not a system
                // object.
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
        protected virtual unsafe BolidOrionConfig CloneInstance()
        {
            // Overrides of CreateEmpty must return a BolidOrionConfig, or this cast throws.
            var data = (BolidOrionConfig)CreateEmpty();
            Module1.CopyAccessControlData((CAccessControlData*)data.m_pData, (CAccessControlData*)m_pData);
            data._DatabaseType = _DatabaseType;
            return data;
        }
        protected virtual object CreateEmpty() => new BolidOrionConfig();
        /// <summary>
        /// Passes the native helper the address 24 bytes into the record, together with the
        /// caller's variant.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.SetAccessControlAsVariant((NativeSecurityVariantArray*)((nint)m_pData + 24), (NativeLists.CComVariantArray*)vData);
    }
}
