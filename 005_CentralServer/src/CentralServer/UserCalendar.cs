/*
 * Wraps a native user calendar record as a central-server resource of type USER_CALENDAR.
 * CentralObjectBase inherits m_pData from UserCalendarDataHandle and provides the id, object type,
 * system-object check, database type, cloning, serialization and loading of the day filter from a
 * VARIANT. ResourceObjectBase3 adds title, folder and version. UserCalendarBase fixes the object
 * type, and UserCalendar rebuilds the record's table that maps dates to integer values from a
 * managed dictionary. Every member works on the native record, so it must stay allocated while the
 * calendar is in use.
 */
using System;
using System.Collections.Generic;
using VMS.Shared;

namespace CentralServer
{
    public abstract class CentralObjectBase : UserCalendarDataHandle, ICSObject
    {
        /// <summary>
        /// CSObjectRecord serializes the calendar and looks up its parent resource.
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
        /// Set by the constructor. ObjectType casts it to CSObjectTypes.
        /// </summary>
        public OBJECT_TYPE             m_ObjectType; //object type
        protected DatabaseType         _DatabaseType;
        #region constructor
        protected CentralObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            // Defaults to the configuration database, and clones copy it.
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
        public virtual UserCalendar CloneEx()
        {
            return (UserCalendar)this.CloneInstance();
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
            // Ids 1 to 100 inclusive count as system objects, matching LastSystemObjectId. For
            // example, 42 gives true, and 0 or 101 give false.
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
            // A new ObjectId is built from Id and ObjectType on each access.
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
        protected virtual unsafe UserCalendar CloneInstance()
        {
            // Module1.CopyUserCalendarData copies the whole record into the fresh one that the new
            // UserCalendar allocated. The cast requires CreateEmpty to return a UserCalendar or a
            // subclass of it.
            UserCalendar NewObject = (UserCalendar)CreateEmpty();
            Module1.CopyUserCalendarData(NewObject.m_pData, m_pData);
            NewObject._DatabaseType= _DatabaseType;
            return NewObject;
        }
        protected virtual Object CreateEmpty()
        {
            return new UserCalendar();
        }
        internal unsafe void SetAsVariant(tagVARIANT* vData)
        {
            // The VARIANT, reinterpreted as a CComVariantArray, is written into the record's
            // dayFilter by CRecordingTimeTableData.SetRecData.
            CRecordingTimeTableData.SetRecData(&m_pData->dayFilter, (NativeLists.CComVariantArray*)vData);
        }
        #endregion
    }
    public abstract class ResourceObjectBase3 : CentralObjectBase, IResource
    {
        protected ResourceObjectBase3(OBJECT_TYPE ObjectType) : base(ObjectType)
        {
        }
        public virtual unsafe String Title
        {
            get { return new string(m_pData->name); }
            // The getter copies the null-terminated native name. The setter writes through
            // CSObjectRecord.SetTitle.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }
        public virtual unsafe Int32 FolderId
        {
            set { m_pData->folder_id = (int)value; }
            get { return (int)m_pData->folder_id; }
        }
        public virtual unsafe Int32 ResourceVersion
        {
            // Read-only; the value lives only in the native record.
            get { return (int)m_pData->mVersion; }
        }

        /// <summary>
        /// UserCalendar does not override this auto-property, so it returns default(ResourceType).
        /// </summary>
        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Passes the record pointer as CResourceData* to the resource accessor.
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
    public abstract class UserCalendarBase : ResourceObjectBase3
    {
        public UserCalendarBase() : base(OBJECT_TYPE.USER_CALENDAR)
        {
        }
    }
    public class UserCalendar : UserCalendarBase
    {
        public unsafe void SetDayMapping(Dictionary<DateTime, int> dict)
        {
            // The existing associations are cleared first, so the dictionary replaces the table
            // instead of merging into it. An empty dictionary leaves the table empty, and a null
            // one throws in the foreach only after the clear has already run.
            CRecordingTimeTableData.clear_day_association(&m_pData->dayAssociation);
            foreach (var item in dict)
            {
                var key = item.Key;
                int value = item.Value;
            
                // ToOADate counts days from 30 December 1899, with the time of day as the
                // fraction, and the int cast drops that fraction. For example, 1 January 1900 at
                // 18:00 is 2.75 and becomes day 2.
                int nDate = (int)key.ToOADate();
                // Two keys on the same calendar day but with different times map to the same day
                // number. In that case the pair is found and overwritten, so the value enumerated
                // later wins.
                NativeLists.AuditPolicyBlock.CPair* pPair = CRecordingTimeTableData.find_day_association(&m_pData->dayAssociation, nDate);
                if (pPair == null)
                {
                    CRecordingTimeTableData.insert_day_association(&m_pData->dayAssociation, nDate, value);
                }
                else
                {
                    (*pPair).second = value;
                }
            }
        }
    }
}
