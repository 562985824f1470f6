/*
 * Adds the resource view of a mail server. Title, folder and version come from the record's title
 * header, and the type is fixed to ResourceType.MailServer.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    public abstract class MailServerResourceBase : MailServerObjectBase, IResource
    {
        protected MailServerResourceBase(OBJECT_TYPE ObjectType)
          : base(ObjectType)
        {
        }

        /// <summary>
        /// Each read copies the null-terminated native title into a new string. Writes go through
        /// CSObjectRecord.SetTitle rather than the header.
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

        public virtual ResourceType Type { get; } = ResourceType.MailServer;

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor) => DataAccessor.SetDataPtr((CResourceData*) m_pData);
    }
}
