/*
 * Builds the event type in three layers. ResourceObjectBase4 gives title, folder, version and
 * ResourceType.Event over the native event record. EventDefinitionBase fixes the object type to
 * OBJECT_TYPE.EVENT. Event exposes the event's own fields. Every property reads or writes the
 * record held by the wrapper under CentralObjectBase3, so a value set here is seen by anything
 * holding the same pointer.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class ResourceObjectBase4: CentralObjectBase3, IResource
    {
        protected ResourceObjectBase4(OBJECT_TYPE ObjectType)
          : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get => new string(m_pData->GetResConstTitleStringsHeader().pString);
            set => global::CentralServer.CSObjectRecord.SetTitle(m_pData, value);
        }

        public virtual unsafe int FolderId
        {
            get { return m_pData->GetResConstTitleStringsHeader().nFolderId; }
            set { m_pData->GetResConstTitleStringsHeader().nFolderId = value; }
        }

        public virtual unsafe int ResourceVersion => m_pData->GetResConstTitleStringsHeader().nVersion;

        public virtual ResourceType Type { get; } = ResourceType.Event;

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor) => DataAccessor.SetDataPtr((CResourceData*) m_pData);
    }

    public abstract class EventDefinitionBase: ResourceObjectBase4
    {
        public EventDefinitionBase()
          : base(OBJECT_TYPE.EVENT)
        {
        }
    }

    public class Event: EventDefinitionBase
    {
        public unsafe int SourceId
        {
            get { return m_pData->SourceId; }
            set { m_pData->SourceId = value; }
        }

        public unsafe EventTypes EventType
        {
            get { return m_pData->EventType; }
            set { m_pData->EventType = value; }
        }

        /// <summary>
        /// Read-only: each read builds a new string from the null-terminated native parameter text.
        /// </summary>
        public unsafe string Parameters => new string(m_pData->Params.pString);

        public unsafe int ResourceParameterId
        {
            get { return m_pData->ParameterId; }
            set { m_pData->ParameterId = value; }
        }
    }
}
