/*
 * Supplies the shared object members for control panel items, backed by the native record that
 * NativeControlPanelItemHolder keeps in m_pData. Unlike panels and groups, the id here lives at
 * offset 4 of the record. The object type and database type are managed fields set by the
 * constructor. CloneInstance builds an empty ControlPanelItem through CreateEmpty, copies the
 * record with native code, then copies the database type. CSObjectRecord takes care of
 * serialization and parent lookup.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

#nullable enable
namespace CentralServer
{
    public abstract class ControlPanelItemBase : NativeControlPanelItemHolder, ICSObject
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
        /// A new item defaults to the configuration database until DatabaseType is set.
        /// </summary>
        protected ControlPanelItemBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return (object) this.CloneInstance();
        }

        public virtual ControlPanelItem CloneEx()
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
        /// Reads the id from offset 4, not 8 as in the panel classes, and is true only for 1 to 100
        /// inclusive; an id of 7 gives true and 0 gives false.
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
        /// A literal copy of the bound used by IsSystemObject, which does not read it, so the two
        /// must change together.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Goes through the virtual Id and ObjectType, so subclass overrides carry into the pair.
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
        /// CreateEmpty must return a ControlPanelItem or this cast throws InvalidCastException.
        /// </summary>
        protected virtual unsafe ControlPanelItem CloneInstance()
        {
            ControlPanelItem controlPanelItem = (ControlPanelItem) this.CreateEmpty();
            Module1.CopyControlPanelItemData(controlPanelItem.m_pData, this.m_pData);
            // The database type is not in the native record, so the copy above leaves it out and
            // it is set here.
            controlPanelItem._DatabaseType = this._DatabaseType;
            return controlPanelItem;
        }

        protected virtual object CreateEmpty()
        {
            return new ControlPanelItem();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetControlPanelItemVariant((global::ControlPanelItemStruct*) ((byte*) this.m_pData + 4), (NativeLists.CComVariantArray*) vData);
        }
    }
}
