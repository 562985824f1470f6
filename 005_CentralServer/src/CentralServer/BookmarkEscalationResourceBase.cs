/*
 * Adds resource members to bookmark escalation rules by reading the native record at fixed
 * offsets: resource version at 4, which is read-only, the title pointer at 16 and the folder id at
 * 20. Title writes go through CSObjectRecord.SetTitle rather than a direct store, and AccessToData
 * hands the record to a resource data accessor.
 */
using System;

#nullable enable
namespace CentralServer
{
    public abstract class BookmarkEscalationResourceBase : BookmarkEscalationRuleBase, IResource
    {
        protected BookmarkEscalationResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get
            {
                return new string(*(char**) ((byte*) this.m_pData + 16));
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe int FolderId
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 20);
            }
            set
            {
                *(int*) ((byte*) this.m_pData + 20) = value;
            }
        }

        public virtual unsafe int ResourceVersion
        {
            get
            {
                return *(int*) ((byte*) this.m_pData + 4);
            }
        }

        /// <summary>
        /// A getter-only auto-property that is never assigned here, so it returns the enum's
        /// default unless a subclass overrides it.
        /// </summary>
        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CentralServer.CResourceData*) this.m_pData);
        }
    }
}
