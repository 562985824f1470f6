/*
 * Supplies the shared object behaviour for condition records: id, the system-object test, cloning,
 * serialization and variant export. Clone and CloneEx both end in CloneInstance. That method asks
 * the virtual CreateEmpty for a new EventCondition, copies the native record with
 * CopyEventConditionData, and then carries over the managed database type.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class ConditionObjectBase : ConditionDataWrapper, ICSObject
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

        protected ConditionObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual EventCondition CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes) m_ObjectType;

        public virtual unsafe int Id
        {
            get { return m_pData->Id; }
            set { m_pData->Id = value; }
        }

        /// <summary>
        /// Hands the raw record pointer to the accessor. Writes made through it change this object,
        /// and the pointer is freed when this object is disposed.
        /// </summary>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*) m_pData);

        /// <summary>
        /// True only for ids 1 through 100. For example, 50 gives true and 101 gives false.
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

        protected virtual unsafe EventCondition CloneInstance()
        {
            // An override of CreateEmpty must return an EventCondition, or the cast throws
            // InvalidCastException.
            EventCondition clone = (EventCondition)CreateEmpty();
            Module1.CopyEventConditionData(clone.m_pData, m_pData);
            // The database type sits outside the native record, so it is copied by hand; the clone
            // otherwise keeps Configuration from its constructor.
            clone._DatabaseType = _DatabaseType;
            return clone;
        }

        protected virtual object CreateEmpty() => new EventCondition();

        /// <summary>
        /// Passes a pointer 24 bytes past the start of the record to the native variant builder.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.GetConditionAsVariant((ConditionVariantData*)((byte*)m_pData + 24), (CComVariantArray*)vData);
    }
}
