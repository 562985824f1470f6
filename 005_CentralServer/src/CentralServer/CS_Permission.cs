/*
 * Base for permission objects whose data sits in a native CPermissionData record held through
 * m_pData. Id, IsSystemObject and ObjectVersion read straight from that record, while the object
 * type and database type are managed fields set at construction. Cloning builds an empty
 * Permission through the overridable CreateEmpty, has native code copy the record into it, then
 * copies the database type. Serialization and the parent resource id are delegated to
 * CSObjectRecord.
 */
using System;
using NativeLists;

namespace CentralServer
{
    public abstract class PermissionBase : VMS.Shared.DisposablePermission, ICSObject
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
        /// Set once by the constructor and returned, cast to CSObjectTypes, by ObjectType.
        /// </summary>
        public OBJECT_TYPE m_ObjectType = 0;

        protected DatabaseType _DatabaseType;

        protected PermissionBase(OBJECT_TYPE ObjectType)
            : base()
        {
            m_ObjectType = ObjectType;
            // Every permission starts in the Configuration database until DatabaseType is set.
            _DatabaseType = DatabaseType.Configuration;
        }

        ////=====================================================
        public virtual object Clone()
        {
            return CloneInstance();
        }

        /// <summary>
        /// Gives the same copy as Clone, typed as Permission.
        /// </summary>
        public virtual Permission CloneEx()
        {
            return (Permission)CloneInstance();
        }

        ////=====================================================
        // ICSObject class members

        public virtual CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes)m_ObjectType;
            }
        }

        public virtual unsafe Int32 Id
        {
            get
            {
                return ((CPermissionData*)m_pData)->dwID;
            }
            set
            {
                ((CPermissionData*)m_pData)->dwID = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe Boolean IsSystemObject
        {
            get {
                // Ids from 1 up to Permission.LastSystemObjectId count as system objects; 0 and
                // negative ids never do. The byte conversion and compare with 0 yield the same
                // result as the condition itself.
                int dwId = ((CPermissionData*)m_pData)->dwID; return (byte)(dwId <= Permission.LastSystemObjectId && dwId > 0 ? 1 : 0) != 0;
            }
        }

        public static Int32 LastSystemObjectId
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
                ObjectId _ObjectId = new ObjectId();
                int id = Id;
                CSObjectTypes type = ObjectType;
                _ObjectId.Type = type;
                _ObjectId.Id = id;
                return _ObjectId;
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
        /// An override of CreateEmpty must return a Permission, or the cast here throws before any
        /// data is copied.
        /// </summary>
        protected virtual unsafe Permission CloneInstance()
        {
            Permission obj = (Permission)CreateEmpty();
            // The native record is copied by native code rather than field by field in C#;
            // m_ObjectType is not copied and comes from the new object's own constructor.
            Module1.CopyPermissionData(obj.m_pData, m_pData);
            obj._DatabaseType = _DatabaseType;
            return obj;
        }

        protected virtual object CreateEmpty()
        {
            return new Permission();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Hands native code the part of the record that starts 4 bytes in, to be written into
            // the variant array.
            Module1.PermissionDataToVariant((PermissionNativeData*)((byte*)m_pData + 4), (CComVariantArray*)vData);
        }
    }

    public abstract class VersionedPermissionBase : PermissionBase
    {
        protected VersionedPermissionBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe Int32 ObjectVersion
        {
            get
            {
                // Reads the version as the Int32 stored 8 bytes into the native record; there is
                // no setter.
                return *(Int32*)((byte*)m_pData + 8);
            }
        }
    }
}
