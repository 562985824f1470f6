/*
 * Gives event objects their shared behaviour over the native event record: id, the system-object
 * test, cloning, serialization and variant export. A clone is made by the virtual CreateEmpty,
 * filled by a native copy of the whole record, and then given this object's managed database type.
 * Serialization and the parent-resource lookup hand this object to CSObjectRecord.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class CentralObjectBase3 : EventDataWrapper, ICSObject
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

        protected CentralObjectBase3(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual Event CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes) m_ObjectType;

        public virtual unsafe int Id
        {
            get { return m_pData->Id; }
            set { m_pData->Id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*) m_pData);

        /// <summary>
        /// Ids 1 to 100 inclusive count as system objects. For example, 1 gives true, and 0, a
        /// negative id or 101 gives false.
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

        protected virtual unsafe Event CloneInstance()
        {
            // An override of CreateEmpty must return an Event, or the cast throws
            // InvalidCastException.
            Event clone = (Event)CreateEmpty();
            Module1.CopyEventData(clone.m_pData, m_pData);
            // Copied separately because it is a managed field, not part of the native record;
            // otherwise the clone would stay at Configuration.
            clone._DatabaseType = _DatabaseType;
            return clone;
        }

        protected virtual object CreateEmpty() => new Event();

        /// <summary>
        /// The native helper receives a pointer 24 bytes into the record, not its start, together
        /// with the target variant.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.GetEventAsVariant((EventVariantData*)((byte*)m_pData + 24), (CComVariantArray*)vData);
    }
}
