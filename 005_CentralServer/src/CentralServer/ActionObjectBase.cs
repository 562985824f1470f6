/*
 * Adds the shared object behaviour on top of the native action record: identity, the system-object
 * test, cloning, serialization and export to a variant. Cloning runs from Clone or CloneEx into
 * CloneInstance, which calls the virtual CreateEmpty, copies the native record with a native
 * routine, and then copies the managed database type by hand. Serialization and the parent lookup
 * pass this object to static CSObjectRecord helpers.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class ActionObjectBase : ActionDataWrapper, ICSObject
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

        protected ActionObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual Action CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes) m_ObjectType;

        public virtual unsafe int Id
        {
            get { return m_pData->Id; }
            set { m_pData->Id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*) m_pData);

        /// <summary>
        /// True only for ids 1 through 100, the same bound as LastSystemObjectId. For example, id
        /// 100 gives true, while 0 or 101 gives false.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
          [return: MarshalAs(UnmanagedType.U1)]
          get => m_pData->Id <= 100 && m_pData->Id > 0;
        }

        public static int LastSystemObjectId { get; } = 100;

        public virtual ObjectId ObjectId => new ObjectId { Type = ObjectType, Id = Id };

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        protected virtual unsafe Action CloneInstance()
        {
            // An override of CreateEmpty must return an Action, or this cast throws
            // InvalidCastException.
            Action clone = (Action)CreateEmpty();
            Module1.CopyActionData(clone.m_pData, m_pData);
            // The database type is a managed field outside the native record, so the native copy
            // misses it. Without this line the clone would keep the Configuration value set by its
            // constructor.
            clone._DatabaseType = _DatabaseType;
            return clone;
        }

        protected virtual object CreateEmpty() => new Action();

        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.GetActionAsVariant((ActionVariantData*)((byte*)m_pData + 24), (CComVariantArray*)vData);
    }
}
