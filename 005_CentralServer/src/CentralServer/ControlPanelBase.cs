/*
 * Supplies the shared object members for control panels, backed by the native record that
 * NativeControlPanelHolder keeps in m_pData. The id is read and written at offset 8 of that
 * record, and the object type and database type are managed fields set in the constructor.
 * CloneInstance makes an empty ControlPanel through the virtual CreateEmpty, lets native code copy
 * the record across, then carries over the database type by hand. Serialization and parent lookup
 * are delegated to CSObjectRecord.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

#nullable enable
namespace CentralServer
{
    public abstract class ControlPanelBase : NativeControlPanelHolder, ICSObject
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
        /// A new panel defaults to the configuration database until DatabaseType is set.
        /// </summary>
        protected ControlPanelBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return (object) this.CloneInstance();
        }

        public virtual ControlPanel CloneEx()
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
        /// Counts as a system object only when the id at offset 8 is between 1 and 100 inclusive;
        /// for example, 1 and 100 qualify, while 0 and 101 do not.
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
        /// Returns the same literal bound that IsSystemObject compares against, but IsSystemObject
        /// does not use it, so both need changing together.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Reads through the virtual Id and ObjectType, so overrides of either are reflected in the
        /// pair.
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
        /// The cast requires CreateEmpty to return a ControlPanel; an override that returns another
        /// type makes it throw InvalidCastException.
        /// </summary>
        protected virtual unsafe ControlPanel CloneInstance()
        {
            ControlPanel controlPanel = (ControlPanel) this.CreateEmpty();
            Module1.CopyControlPanelData(controlPanel.m_pData, this.m_pData);
            // The database type is a managed field outside the copied record, so it has to be
            // assigned separately.
            controlPanel._DatabaseType = this._DatabaseType;
            return controlPanel;
        }

        protected virtual object CreateEmpty()
        {
            return new ControlPanel();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetControlPanelVariant((global::ControlPanelStruct*) ((byte*) this.m_pData + 24), (NativeLists.CComVariantArray*) vData);
        }
    }
}
