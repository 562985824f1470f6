/*
 * Supplies the shared object behaviour for mail server records: id, the system-object test,
 * cloning, serialization and variant export. A clone is built by the virtual CreateEmpty, filled
 * with CopyMailServerData, and then given this object's managed database type. Serialization and
 * the parent lookup pass this object to CSObjectRecord helpers.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class MailServerObjectBase : MailServerDataWrapper, ICSObject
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

        protected MailServerObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual MailServer CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes) m_ObjectType;

        public virtual unsafe int Id
        {
            get { return m_pData->Id; }
            set { m_pData->Id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*) m_pData);

        /// <summary>
        /// True for ids 1 to 100 inclusive. For example, 100 gives true, and 0 or 101 gives false.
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

        protected virtual unsafe MailServer CloneInstance()
        {
            // An override of CreateEmpty must return a MailServer, or the cast throws
            // InvalidCastException.
            MailServer clone = (MailServer)CreateEmpty();
            // The clone's record is passed first and this record second.
            Module1.CopyMailServerData(clone.m_pData, m_pData);
            // Copied by hand because the database type is a managed field outside the native
            // record; the clone would otherwise stay at Configuration.
            clone._DatabaseType = _DatabaseType;
            return clone;
        }

        protected virtual object CreateEmpty() => new MailServer();

        /// <summary>
        /// The native helper gets a pointer 24 bytes into the record, not the record's start.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.GetMailServerAsVariant((MailServerVariantData*)((byte*)m_pData + 24), (CComVariantArray*)vData);
    }
}
