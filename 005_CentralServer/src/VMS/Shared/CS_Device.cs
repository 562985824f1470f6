/*
 * DeviceDisposable owns the native CDeviceData record: its constructor allocates it through
 * NativeRecord and its dispose path frees it once. DeviceObjectBase builds the shared object
 * members on that record: id, system-object test, object id, database type, cloning into a new
 * Device, serialization and conversion to a variant. Every accessor dereferences m_pData, so none
 * may be used after Dispose.
 */
using System;
using System.Windows;
using NativeLists;

namespace VMS.Shared
{
    public partial class DeviceDisposable : IDisposable
    {
        /// <summary>
        /// Set by the constructor and cleared on dispose; all derived accessors cast it to their
        /// own record type.
        /// </summary>
        protected unsafe CentralServer.CDeviceData* m_pData = null;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool bDisposing)
        {
            // Both branches release the native record, so it is freed whether Dispose or a
            // finalizer path calls this.
            if (bDisposing)
            {
                // free managed resources
                VMS_Object_Destroy();
            }
            else
            {
                // free unmanaged resources
                VMS_Object_Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The record is already freed, so no finalizer needs to run for this object.
            GC.SuppressFinalize(this);
        }

        protected unsafe DeviceDisposable()
        {
            // Free receives the same size and the same two numbers, so both calls must change
            // together.
            m_pData = (CentralServer.CDeviceData*)NativeRecord.Allocate(sizeof(CentralServer.CDeviceData), 72, 16);
        }

        private unsafe void VMS_Object_Destroy()
        {
            CentralServer.CDeviceData* p = m_pData;
            if (p != null)
            {
                // The field is cleared before freeing, so a second Dispose finds null and frees
                // nothing.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CDeviceData), 72, 16);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class DeviceObjectBase : VMS.Shared.DeviceDisposable, ICSObject
    {
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        public OBJECT_TYPE m_ObjectType = 0;

        protected DatabaseType _DatabaseType;

        protected DeviceObjectBase(OBJECT_TYPE ObjectType)
            : base()
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        ////=====================================================
        public virtual object Clone()
        {
            return CloneInstance();
        }

        public virtual Device CloneEx()
        {
            return (Device)CloneInstance();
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
                return ((CDeviceData*)m_pData)->dwID;
            }
            set
            {
                ((CDeviceData*)m_pData)->dwID = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe Boolean IsSystemObject
        {
            get {
                // Ids 1 to 100 count as system objects, as Device inherits LastSystemObjectId from
                // this class: 100 is one, while 101, 0 and negative ids are not.
                int dwId = ((CDeviceData*)m_pData)->dwID; return (byte)(dwId <= Device.LastSystemObjectId && dwId > 0 ? 1 : 0) != 0;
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
        /// CreateEmpty yields a Device with its own record, native code copies the data into it,
        /// then the database type is copied; the object type comes from Device's constructor.
        /// </summary>
        protected virtual unsafe Device CloneInstance()
        {
            Device obj = (Device)CreateEmpty();
            Module1.CopyDeviceData(obj.m_pData, m_pData);
            obj._DatabaseType = _DatabaseType;
            return obj;
        }

        protected virtual object CreateEmpty()
        {
            return new Device();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Passes the part of the record that starts 24 bytes in to native code for conversion
            // into the variant array.
            Module1.DeviceDataToVariant((DeviceNativeData*)((byte*)m_pData + 24), (CComVariantArray*)vData);
        }
    }
}
