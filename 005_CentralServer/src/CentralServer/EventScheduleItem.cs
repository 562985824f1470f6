/*
 * Provides the schedule item, which is a plain object rather than a resource.
 * ScheduleItemObjectBase gives identity, the system-object test, cloning, serialization and
 * variant export over the native schedule item record. EventScheduleItem exposes the resource id
 * and the time range. Unlike the other object bases, cloning here copies named fields one at a
 * time instead of calling a native copy routine.
 */
using System;
using System.Runtime.InteropServices;
using NativeLists;
using VMS.Shared;

namespace CentralServer
{
    public abstract class ScheduleItemObjectBase: ScheduleItemDataWrapper, ICSObject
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

        protected ScheduleItemObjectBase(OBJECT_TYPE ObjectType)
        {
            m_ObjectType = ObjectType;
            _DatabaseType = DatabaseType.Configuration;
        }

        public virtual object Clone() => CloneInstance();

        public virtual EventScheduleItem CloneEx() => CloneInstance();

        public virtual CSObjectTypes ObjectType => (CSObjectTypes) m_ObjectType;

        public virtual unsafe int Id
        {
            get { return m_pData->Id; }
            set { m_pData->Id = value; }
        }

        public virtual unsafe void AccessToData(IObjectDataAccessor ObjectDataAccessor) => ObjectDataAccessor.SetDataPtr((IObjectData*) m_pData);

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
        /// Copies exactly five fields from this record into the new one: Id, ResourceId, Status,
        /// TimeFrom and TimeTo. No other field of the record is copied by this method.
        /// </summary>
        protected virtual unsafe EventScheduleItem CloneInstance()
        {
            CEventScheduleItemData* mPdata = this.m_pData;
            // CreateEmpty is virtual, so an override must return an EventScheduleItem or this cast
            // throws InvalidCastException.
            EventScheduleItem eventScheduleItem = (EventScheduleItem)this.CreateEmpty();
            CEventScheduleItemData* scheduleItemDataPtr = eventScheduleItem.m_pData;
            *&scheduleItemDataPtr->Id = *&mPdata->Id;
            *&scheduleItemDataPtr->ResourceId = *&mPdata->ResourceId;
            *&scheduleItemDataPtr->Status = *&mPdata->Status;
            *&scheduleItemDataPtr->TimeFrom = *&mPdata->TimeFrom;
            *&scheduleItemDataPtr->TimeTo = *&mPdata->TimeTo;
            // The database type is a managed field, not part of the record, so it is copied
            // separately. Without this line the clone keeps Configuration.
            eventScheduleItem._DatabaseType = this._DatabaseType;
            return eventScheduleItem;
        }

        protected virtual object CreateEmpty() => new EventScheduleItem();

        /// <summary>
        /// Here the pointer passed on starts 4 bytes into the record, where the other object bases
        /// in this document use 24.
        /// </summary>
        internal unsafe void SetAsVariant(tagVARIANT* vData) => Module1.GetScheduleItemAsVariant((ScheduleItemVariantData*)((byte*)m_pData + 4), (CComVariantArray*)vData);
    }

    public class EventScheduleItem: ScheduleItemObjectBase
    {
        /// <summary>
        /// Sets the object type to the EventScheduleItem value of CSObjectTypes, cast to
        /// OBJECT_TYPE.
        /// </summary>
        public EventScheduleItem()
            : base((OBJECT_TYPE)CSObjectTypes.EventScheduleItem)
        {
        }

        public unsafe int ResourceId
        {
            get { return m_pData->ResourceId; }
            set { m_pData->ResourceId = value; }
        }

        public unsafe int TimeFrom
        {
            get { return m_pData->TimeFrom; }
            set { m_pData->TimeFrom = value; }
        }

        public unsafe int TimeTo
        {
            get { return m_pData->TimeTo; }
            set { m_pData->TimeTo = value; }
        }
    }
}
