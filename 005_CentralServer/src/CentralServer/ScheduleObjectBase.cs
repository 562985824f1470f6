/*
 * Supplies the shared object behaviour for schedule records: id, the system-object test, cloning,
 * serialization and variant export. Cloning differs from the action, event, condition and mail
 * server bases. Instead of one native copy of the whole record, it copies the shared resource part
 * and then two schedule fields by hand. Serialization and the parent-resource lookup delegate to
 * CSObjectRecord.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class ScheduleObjectBase : ScheduleDataWrapper, ICSObject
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

        protected ScheduleObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual EventSchedule CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes) m_ObjectType;

        public virtual unsafe int Id
        {
            get { return m_pData->Id; }
            set { m_pData->Id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*) m_pData);

        /// <summary>
        /// True only for ids 1 through 100. For example, 1 gives true, and 0 or 101 gives false.
        /// </summary>
        public virtual unsafe bool IsSystemObject
        {
          [return: MarshalAs(UnmanagedType.U1)]
          get => m_pData->Id <= 100 && m_pData->Id > 0;
        }

        public static int LastSystemObjectId { get; } = 100;

        public virtual ObjectId ObjectId => new ObjectId { Type = ObjectType, Id = Id };

        public virtual DatabaseType DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }

        /// <summary>
        /// Copies in three steps. CopyResourceData fills the shared resource part, then
        /// UserCalendarId is assigned, and then the 4-byte int at byte 28 of the record is copied
        /// directly. Fields beyond these are not touched by this method.
        /// </summary>
        protected virtual unsafe EventSchedule CloneInstance()
        {
            // An override of CreateEmpty must return an EventSchedule, or the cast throws
            // InvalidCastException.
            EventSchedule eventSchedule = (EventSchedule)this.CreateEmpty();
            CEventScheduleData* mPdata = this.m_pData;
            CEventScheduleData* scheduleDataPtr = eventSchedule.m_pData;
            // Both records are viewed as CResourceData so the shared resource copy routine can be
            // reused; the clone's record is passed first.
            Module1.CopyResourceData((CResourceData*)scheduleDataPtr, (CResourceData*)mPdata);
            scheduleDataPtr->UserCalendarId = mPdata->UserCalendarId;
            *(int*)((byte*)scheduleDataPtr + 28) = *(int*)((byte*)mPdata + 28);
            // The database type is managed state outside the record, so it is copied here or the
            // clone keeps Configuration.
            eventSchedule._DatabaseType = this._DatabaseType;
            return eventSchedule;
        }

        protected virtual object CreateEmpty() => new EventSchedule();

        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.GetScheduleAsVariant((ScheduleVariantData*)((byte*)m_pData + 24), (CComVariantArray*)vData);
    }
}
