/*
 * Builds the resource-tree wrapper on ResourceObjectBase. ResourceBase adds title, folder and
 * version access to the shared native record. ResourceTypedBase fixes the object type to
 * OBJECT_RESOURCE. Resource reports ResourceType.Resource.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// base class for resources
    /// </summary>
    public abstract class ResourceBase : ResourceObjectBase, IResource
    {
        #region ICSResource Members

        public virtual string Title
        {
            get
            {
                unsafe
                {
                    // Reads the name characters from the native record up to the first null
                    // character.
                    return new string(m_pData->_ResourceName);
                }
            }
            set { unsafe { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); } }
        }

        public virtual Int32 FolderId
        {
            get
            {
                unsafe
                {
                    return m_pData->_FolderId;
                }
            }
            set
            {
                unsafe
                {
                    m_pData->_FolderId = value;
                }
            }
        }

        public virtual Int32 ResourceVersion
        {
            get
            {
                unsafe
                {
                    return m_pData->_ResourceVersion;
                }
            }
        }

        public virtual ResourceType Type    {   get;    }

        /// <summary>
        /// This body runs after the base constructors, so m_pData is already allocated when the
        /// native resource type is stored into it.
        /// </summary>
        protected ResourceBase(RESOURCE_TYPE Type, OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
            unsafe
            {
                m_pData->_ResourceType = Type;
            }
        }

        /// <summary>
        /// Leaves _ResourceType at whatever the freshly allocated record holds.
        /// </summary>
        protected ResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr(m_pData);
        }
        #endregion
    }

    /// <summary>
    /// base class for resources of a given resource type
    /// </summary>
    public abstract class ResourceTypedBase : ResourceBase
    {
        public ResourceTypedBase(RESOURCE_TYPE Type)
            : base(Type, OBJECT_TYPE.OBJECT_RESOURCE)
        {
        }

        /// <summary>
        /// Resource declares no constructor of its own, so it reaches this parameterless form,
        /// which never writes a native resource type.
        /// </summary>
        public ResourceTypedBase()
            : base(OBJECT_TYPE.OBJECT_RESOURCE)
        {
        }
    }

    /// <summary>
    /// resource tree item
    /// </summary>
    public class Resource : ResourceTypedBase
    {
        /// <summary>
        /// Type comes from this override, not from the native _ResourceType field.
        /// </summary>
        public override ResourceType Type
        {
            get { return ResourceType.Resource; }
        }
    }
}
