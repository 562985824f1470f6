/*
 * Wraps a native recording schedule item record as a central-server object whose type comes from
 * CSObjectTypes.RecordingScheduleItem. RecordingScheduleItemObjectBase inherits m_pData from
 * RecordingScheduleItemDataHandle and provides the id, object type, system-object check, database
 * type, cloning, serialization and variant loading. RecordingScheduleItem maps the owning resource
 * id, the recording profile resource id and the time onto the record. It is not an IResource, so
 * it has no title, folder or version. Members dereference m_pData, so the item must not be used
 * after Dispose.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class RecordingScheduleItemObjectBase : RecordingScheduleItemDataHandle, ICSObject
    {
        /// <summary>
        /// Both calls go to CSObjectRecord with this item.
        /// </summary>
        public virtual byte[] SerializeToByteArray()
        {
            return global::CentralServer.CSObjectRecord.SerializeToByteArray(this);
        }

        public virtual int GetParentResourceId()
        {
            return global::CentralServer.CSObjectRecord.GetParentResourceId(this);
        }

        /// <summary>
        /// Filled by the constructor. ObjectType casts it numerically back to CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE             m_ObjectType; //object type
        protected DatabaseType         _DatabaseType;
        #region constructor
        protected RecordingScheduleItemObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // Starts as the configuration database; clones receive the same value.
            _DatabaseType = DatabaseType.Configuration;
        }
        #endregion
        #region public interface implementation
        //ICloneable
        /// <summary>
        /// ICloneable implementation
        /// </summary>
        /// <returns>new instance</returns>
        public virtual Object Clone()
        {
            return this.CloneInstance();
        }
        /// <summary>
        /// ICloneable implementation
        /// </summary>
        /// <returns>new instance</returns>
        public virtual RecordingScheduleItem CloneEx()
        {
            return (RecordingScheduleItem)this.CloneInstance();
        }
        //CSObject
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual CSObjectTypes ObjectType
        {
            get { return (CSObjectTypes)m_ObjectType; }
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual unsafe Int32 Id
        {
            set { m_pData->id = (int)value; }
            get { return (int)m_pData->id; }
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        /// <param name="ObjectDataAccessor">accesses to interior data</param>
        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor)
        {
            ObjectDataAccessor.SetDataPtr((IObjectData*)m_pData);
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual unsafe Boolean IsSystemObject
        {
            // Only ids 1 to 100 inclusive are system objects, as LastSystemObjectId states. For
            // example, 100 gives true and 101 gives false.
            get { return (m_pData->id <= 100) && (m_pData->id > 0); }
        }
        /// <summary>
        /// the id of last system object prepared in the server.
        /// </summary>
        static public int LastSystemObjectId
        {
            get { return 100; }
        }
        /// <summary>
        /// CSObject implementation
        /// </summary>
        public virtual ObjectId ObjectId
        {
            // Rebuilt from Id and ObjectType on every read.
            get { return new ObjectId { Id = Id, Type = ObjectType }; }
        }
        /// <summary>
        /// CSObject implementation, if this object is initialized form object instace from server,
        /// this proptery indicate database type at that time.
        /// Specify database type before saving a object.
        /// </summary>
        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }
        #endregion
        #region protected interface implementation
        //clone instance
        protected virtual unsafe RecordingScheduleItem CloneInstance()
        {
            
         // Unlike the resource classes, this clone copies five fields one by one, including id, so
         // the copy reports the same Id as the source. Any other field of the new record is not
         // touched here.
         CRecordingScheduleItemData* pData = m_pData;
            // Requires CreateEmpty to return a RecordingScheduleItem or a subclass of it, or the
            // cast throws.
            RecordingScheduleItem NewObject = (RecordingScheduleItem)CreateEmpty();
            CRecordingScheduleItemData* pNewObjectData = NewObject.m_pData;

            pNewObjectData->id = pData->id;
            pNewObjectData->resourceId = pData->resourceId;
            pNewObjectData->time = pData->time;
            pNewObjectData->recordingProfileResourceId = pData->recordingProfileResourceId;
            pNewObjectData->type = pData->type;

            NewObject._DatabaseType= _DatabaseType;
            return NewObject;
        }
        protected virtual Object CreateEmpty()
        {
            return new RecordingScheduleItem();
        }
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // Reinterprets the VARIANT as a CComVariantArray and passes it to
            // CRecordingScheduleItemData.SetScheduleItemData, which fills
            // recordingScheduleItemTable.
            CRecordingScheduleItemData.SetScheduleItemData(&m_pData->recordingScheduleItemTable, (NativeLists.CComVariantArray*)vData);
        }
        #endregion
    }
    public partial class RecordingScheduleItem : RecordingScheduleItemObjectBase
    {
        /// <summary>
        /// Converts CSObjectTypes.RecordingScheduleItem to OBJECT_TYPE numerically, which
        /// ObjectType later reverses.
        /// </summary>
        public RecordingScheduleItem()
            : base((OBJECT_TYPE)CSObjectTypes.RecordingScheduleItem)
        {
        }

        /// <summary>
        /// Writes and reads resourceId in the native record directly, with no range check.
        /// </summary>
        public unsafe int ResourceId
        {
            set
            {
                m_pData->resourceId = value;
            }
            get
            {
                return m_pData->resourceId;
            }
        }
        /// <summary>
        /// Passed straight through to the record. CloneInstance copies it along with the other four
        /// fields.
        /// </summary>
        public unsafe int RecordingProfileResourceId
        {
            set
            {
                m_pData->recordingProfileResourceId = value;
            }
            get
            {
                return m_pData->recordingProfileResourceId;
            }
        }
        /// <summary>
        /// Stored as a plain int in the record; this class applies no unit or range.
        /// </summary>
        public unsafe int Time
        {
            set
            {
                m_pData->time = value;
            }
            get
            {
                return m_pData->time;
            }
        }
    }
}
