/*
 * Layers resource members over ControlPanelBase by reading the native record at fixed offsets:
 * resource version at 4, which is read-only, the title pointer at 16 and the folder id at 20.
 * Title writes go to CSObjectRecord.SetTitle instead of touching the record directly, and
 * AccessToData hands the record to a resource data accessor.
 */
using System;

#nullable enable
namespace CentralServer
{
    public abstract class ControlPanelResourceBase : ControlPanelBase, IResource
    {
        protected ControlPanelResourceBase(OBJECT_TYPE ObjectType)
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
        /// Never assigned in this class, so it yields the enum's default value unless overridden.
        /// </summary>
        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CentralServer.CResourceData*) this.m_pData);
        }
    }
}
