/*
 * Supplies the shared object members for control panel groups on top of the native record that
 * m_pData points to. The id sits at offset 8 of that record, while the object type and database
 * type are managed fields filled in by the constructor. Cloning goes through the virtual
 * CreateEmpty, then a native copy of the record via CopyControlPanelGroupData, then a separate
 * copy of the database type. CSObjectRecord handles serialization and parent lookup.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

#nullable enable
namespace CentralServer
{
    public abstract class ControlPanelGroupBase : DisposableBase, ICSObject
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
        /// Each new group starts with the configuration database type.
        /// </summary>
        protected ControlPanelGroupBase(OBJECT_TYPE ObjectType)
        {
            this.m_ObjectType = ObjectType;
            this._DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone()
        {
            return (object) this.CloneInstance();
        }

        public virtual ControlPanelGroup CloneEx()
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
        /// Reads the id at offset 8 and returns true only inside 1 to 100 inclusive: 50 gives true,
        /// while 0, -3 and 101 give false.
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
        /// Duplicates the upper bound of IsSystemObject as a literal instead of feeding it, so keep
        /// the two values equal.
        /// </summary>
        public static int LastSystemObjectId
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Calls the virtual Id and ObjectType, so overrides of either are reflected in the result.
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
        /// Any CreateEmpty override has to return a ControlPanelGroup, or this cast throws
        /// InvalidCastException.
        /// </summary>
        protected virtual unsafe ControlPanelGroup CloneInstance()
        {
            ControlPanelGroup controlPanelGroup = (ControlPanelGroup) this.CreateEmpty();
            Module1.CopyControlPanelGroupData(controlPanelGroup.m_pData, this.m_pData);
            // The record copy does not include the database type, so it is copied here.
            controlPanelGroup._DatabaseType = this._DatabaseType;
            return controlPanelGroup;
        }

        protected virtual object CreateEmpty()
        {
            return new ControlPanelGroup();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            Module1.SetClientUnitGroupVariant((global::ClientUnitGroupFields*) ((byte*) this.m_pData + 4), (NativeLists.CComVariantArray*) vData);
        }
    }
}
