/*
 * Adds resource fields for ONVIF servers over OnvifObjectBase: version at offset 4, title pointer
 * at 16 and folder id at 20.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>Абстрактный базовый класс ресурса.</summary>
    public abstract class OnvifResourceBase : OnvifObjectBase, IResource
    {
        protected OnvifResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get => new string(*(char**)((long)m_pData + 16L));
            // Getting the title copies the native string; setting it is delegated to
            // CSObjectRecord.SetTitle.
            set => global::CentralServer.CSObjectRecord.SetTitle(m_pData, value);
        }
        public virtual unsafe int FolderId
        {
            get => *(int*)((long)m_pData + 20L);
            set => *(int*)((long)m_pData + 20L) = value;
        }

        /// <summary>
        /// There is no setter, so the version at offset 4 can only be read here.
        /// </summary>
        public virtual unsafe int ResourceVersion { get => *(int*)((long)m_pData + 4L); }

        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }
}
