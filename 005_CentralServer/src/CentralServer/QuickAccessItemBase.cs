/*
 * Supplies the shared object members for quick access items, backed by the native record that
 * NativeQuickAccessHolder keeps in m_pData. The id is read and written at offset 4 of that record,
 * and the object type and database type are managed fields set by the constructor. Cloning asks
 * the virtual CreateEmpty for a blank QuickAccessItem, copies the record with native code, then
 * copies the database type. CSObjectRecord does serialization and parent lookup.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

#nullable enable
namespace CentralServer
{
    public abstract class QuickAccessItemBase : NativeQuickAccessHolder, ICSObject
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
        /// Each new item starts in the configuration database until DatabaseType is changed.
        /// </summary>
        protected QuickAccessItemBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return (object) this.CloneInstance();
        }

        public virtual QuickAccessItem CloneEx()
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
                return *(int*) ((byte*) this.m_pData + 4);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 4) = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*) this.m_pData);
        }

        /// <summary>
        /// True only when the id at offset 4 lies in 1 to 100 inclusive; for example, 100 gives
        /// true, while 0 and 101 give false.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int id = *(int*) ((byte*) this.m_pData + 4);
                int local1;
                if (id <= 100 && id > 0)
                    local1 = 1;
                else
                    local1 = 0;
                return (byte) local1 != (byte) 0;
            }
        }

        /// <summary>
        /// Mirrors the literal bound inside IsSystemObject without being used by it, so a change to
        /// one must be made to both.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Reads through the virtual Id and ObjectType, so overrides of either appear in the
        /// result.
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
        /// An override of CreateEmpty that returns anything but a QuickAccessItem makes this cast
        /// throw InvalidCastException.
        /// </summary>
        protected virtual unsafe QuickAccessItem CloneInstance()
        {
            QuickAccessItem quickAccessItem = (QuickAccessItem) this.CreateEmpty();
            Module1.CopyQuickAccessItemData(quickAccessItem.m_pData, this.m_pData);
            // The database type is a managed field that the record copy does not reach, so it is
            // set explicitly.
            quickAccessItem._DatabaseType = this._DatabaseType;
            return quickAccessItem;
        }

        protected virtual object CreateEmpty()
        {
            return new QuickAccessItem();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetQuickAccessItemVariant((global::QuickAccessItemStruct*) ((byte*) this.m_pData + 4), (NativeLists.CComVariantArray*) vData);
        }
    }
}
