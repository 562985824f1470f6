/*
 * Adds the resource view of an action. Title, folder and version come from the record's title
 * header, and the resource type is fixed to ResourceType.Action.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class ActionResourceBase : ActionObjectBase, IResource
    {
        protected ActionResourceBase(OBJECT_TYPE ObjectType)
          : base(ObjectType)
        {
        }

        /// <summary>
        /// Each read copies the null-terminated native text into a new string. Writes go through
        /// CSObjectRecord.SetTitle rather than touching the header directly.
        /// </summary>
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

        public virtual ResourceType Type { get; } = ResourceType.Action;

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor) => DataAccessor.SetDataPtr((CResourceData*) m_pData);
    }
}
