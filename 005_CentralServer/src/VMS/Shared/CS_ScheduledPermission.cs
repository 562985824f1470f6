/*
 * ScheduledPermissionDisposable owns the native CScheduledPermissionData record, allocating it
 * through NativeRecord in its constructor and freeing it once on dispose. ScheduledPermissionBase
 * builds on that record the members shared by stored objects: id, system-object test, object id,
 * database type, cloning, serialization and variant conversion. Clones are made by creating an
 * empty ScheduledPermission through CreateEmpty, having native code copy the record into it, and
 * copying the database type. As with the other record owners, every accessor dereferences m_pData,
 * so none may be used after Dispose.
 */
using System;
using NativeLists;

namespace VMS.Shared
{
    public partial class ScheduledPermissionDisposable : IDisposable
    {
        /// <summary>
        /// Null only before construction completes or after dispose; derived classes read all of
        /// their fields through it.
        /// </summary>
        protected unsafe CentralServer.CScheduledPermissionData* m_pData = null;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool bDisposing)
        {
            // Either path frees the native record, so disposing and finalizing both end in the
            // same release.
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
            GC.SuppressFinalize(this);
        }

        protected unsafe ScheduledPermissionDisposable()
        {
            // Unlike the device record this call passes one number after the size, and Free must
            // be given the same one.
            m_pData = (CentralServer.CScheduledPermissionData*)NativeRecord.Allocate(sizeof(CentralServer.CScheduledPermissionData), 12);
        }

        private unsafe void VMS_Object_Destroy()
        {
            CentralServer.CScheduledPermissionData* p = m_pData;
            if (p != null)
            {
                // Clearing the field first makes repeated Dispose calls do nothing after the
                // first.
                m_pData = null;
                NativeRecord.Free(p, sizeof(CentralServer.CScheduledPermissionData), 12);
            }
        }
    }
}

namespace CentralServer
{
    public abstract class ScheduledPermissionBase : VMS.Shared.ScheduledPermissionDisposable, ICSObject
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

        /// <summary>
        /// The object type given here is stored as is and cast to CSObjectTypes by ObjectType; the
        /// database type starts as Configuration.
        /// </summary>
        protected ScheduledPermissionBase(OBJECT_TYPE ObjectType)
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

        /// <summary>
        /// Returns the same copy as Clone, typed as ScheduledPermission.
        /// </summary>
        public virtual ScheduledPermission CloneEx()
        {
            return (ScheduledPermission)CloneInstance();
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
                return ((CScheduledPermissionData*)m_pData)->dwID;
            }
            set
            {
                ((CScheduledPermissionData*)m_pData)->dwID = value;
            }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe Boolean IsSystemObject
        {
            get {
                // ScheduledPermission inherits LastSystemObjectId from this class, so ids 1 to 100
                // are system objects and 0, negatives and 101 upward are not.
                int dwId = ((CScheduledPermissionData*)m_pData)->dwID; return (byte)(dwId <= ScheduledPermission.LastSystemObjectId && dwId > 0 ? 1 : 0) != 0;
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
        /// An override of CreateEmpty returning another type makes this cast throw before any data
        /// is copied.
        /// </summary>
        protected virtual unsafe ScheduledPermission CloneInstance()
        {
            ScheduledPermission obj = (ScheduledPermission)CreateEmpty();
            Module1.CopyScheduledPermissionData(obj.m_pData, m_pData);
            obj._DatabaseType = _DatabaseType;
            return obj;
        }

        protected virtual object CreateEmpty()
        {
            return new ScheduledPermission();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Native code gets the record from 4 bytes in and writes it into the variant array.
            Module1.ScheduledPermissionDataToVariant((ScheduledPermissionNativeData*)((byte*)m_pData + 4), (CComVariantArray*)vData);
        }
    }
}
