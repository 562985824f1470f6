/*
 * Supplies the shared object members for bookmark escalation rules on top of the native record
 * that m_pData points to. The id lives at offset 8 of that record, while the object type and
 * database type are managed fields set by the constructor. Cloning builds an empty instance
 * through the virtual CreateEmpty and has native code copy the record into it. It then copies the
 * database type, which is not part of the record. Serialization and parent lookup are handed to
 * CSObjectRecord.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

#nullable enable
namespace CentralServer
{
    public abstract class BookmarkEscalationRuleBase : NativeBookmarkRuleHolder, ICSObject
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

        /// <summary>
        /// Every new rule starts in the configuration database until DatabaseType is set.
        /// </summary>
        protected BookmarkEscalationRuleBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return (object) this.CloneInstance();
        }

        public virtual BookmarkEscalationRule CloneEx()
        {
            return this.CloneInstance();
        }

        public virtual CSObjectTypes ObjectType
        {
            get
            {
                return (CSObjectTypes) this.m_ObjectType;
            }
        }

        public virtual unsafe int Id
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 8);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 8) = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*) this.m_pData);
        }

        /// <summary>
        /// True only for ids 1 through 100 inclusive: 100 counts as a system object, while 0,
        /// negative ids and 101 do not.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int id = *(int*) ((byte*) this.m_pData + 8);
                int local1;
                if (id <= 100 && id > 0)
                    local1 = 1;
                else
                    local1 = 0;
                return (byte) local1 != (byte) 0;
            }
        }

        /// <summary>
        /// Repeats the literal upper bound that IsSystemObject compares against, but IsSystemObject
        /// does not read it, so the two must be changed together.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Built from the virtual Id and ObjectType, so a subclass override of either shows up in
        /// the result.
        /// </summary>
        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId local = default(ObjectId);
                int id = this.Id;
                CSObjectTypes objectType = this.ObjectType;
                local.Type = objectType;
                local.Id = id;
                return local;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get
            {
                return this._DatabaseType;
            }
            set
            {
                this._DatabaseType = value;
            }
        }

        /// <summary>
        /// If a subclass overrides CreateEmpty to return something other than a
        /// BookmarkEscalationRule, the cast here throws InvalidCastException.
        /// </summary>
        protected virtual unsafe BookmarkEscalationRule CloneInstance()
        {
            BookmarkEscalationRule escalationRule = (BookmarkEscalationRule) this.CreateEmpty();
            Module1.CopyBookmarkEscalationRuleData(escalationRule.m_pData, this.m_pData);
            // The database type sits outside the native record, so the copy above does not carry
            // it.
            escalationRule._DatabaseType = this._DatabaseType;
            return escalationRule;
        }

        protected virtual object CreateEmpty()
        {
            return new BookmarkEscalationRule();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetBookmarkEscalationRuleVariant((global::BookmarkEscalationRuleStruct*) ((byte*) this.m_pData + 24), (NativeLists.CComVariantArray*) vData);
        }
    }
}
