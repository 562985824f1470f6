/*
 * Base of recording profile objects. The native profile record m_pData is allocated by the
 * NativeProfileHandle constructor and holds the id and variant value. The object type and database
 * type are managed fields set here. Cloning creates a fresh RecordingProfile, whose base
 * construction allocates its own native buffer. Module1.CopyRecordingProfileData then fills that
 * buffer from this one, and the database type is copied last.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Base class for Recording profile objects
    /// </summary>
    public abstract class RecordingProfileBase : NativeProfileHandle, ICSObject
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
        /// New objects start in the Configuration database; a clone then overwrites this with its
        /// source's value.
        /// </summary>
        protected unsafe RecordingProfileBase( OBJECT_TYPE ObjectType )
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual Object Clone()
        {
            return CloneInstance();
        }
        public virtual RecordingProfile CloneEx() { return CloneInstance(); }

        public virtual CSObjectTypes ObjectType
        {
            get
            {   return (CSObjectTypes)m_ObjectType;    }
        }

        public virtual unsafe int Id
        {
            get { return m_pData->RecordingProfId;  }
            set { m_pData->RecordingProfId = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }

        public virtual unsafe bool IsSystemObject
        {
            // True only for ids 1 through LastSystemObjectId. Id 100 is a system object; 101, 0
            // and any negative id are not.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (Id <= LastSystemObjectId) && (Id > 0); }
        }

        static public int LastSystemObjectId
        {
            get { return 100;  }
        }

        public virtual ObjectId ObjectId
        {
            get
            {
                ObjectId ObjectId = new ObjectId();
                ObjectId.Id = this.Id;
                ObjectId.Type = this.ObjectType;
                return ObjectId;
            }
        }

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }
       
        /// <summary>
        /// Makes a copy of the object via type casting
        /// </summary>
        protected virtual unsafe RecordingProfile CloneInstance()
        {
            RecordingProfile CFCopy = (RecordingProfile)CreateEmpty();
            // Copies into the buffer the new instance already allocated, so disposing the copy
            // frees only its own record.
            Module1.CopyRecordingProfileData(CFCopy.m_pData, m_pData);
            // The database type is a managed field outside the native record. Without this line
            // the copy would keep the Configuration default set by its constructor.
            CFCopy._DatabaseType = _DatabaseType;
            return CFCopy;
        }

        protected virtual Object CreateEmpty()
        {
            return new RecordingProfile();
        }

        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            AssignmentHelper.CopyCComVariantToCmnVariant(&m_pData->VariantData, (NativeLists.CComVariantArray*) vData );
        }
    }
}
