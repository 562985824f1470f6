/*
 * Layers resource fields over the native record owned by DeviceObjectBase by reading it as a
 * CResourceData. Title, folder id and resource version are read from there, and DeviceResourceBase
 * fixes the object type to OT_RESOURCE for its subclasses.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Reads the same native record that DeviceObjectBase allocates, treating it as CResourceData
    /// instead of CDeviceData.
    /// </summary>
    public abstract class ResourceObjectBase2 : DeviceObjectBase, IResource
    {
        protected ResourceObjectBase2(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe String Title
        {
            get
            {
                // Copies the native character buffer into a new managed string on every read.
                return new String(((CResourceData*)m_pData)->sTitle);
            }
            // Writes go through CSObjectRecord.SetTitle rather than into the character buffer
            // directly.
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe Int32 FolderId
        {
            get
            {
                return ((CResourceData*)m_pData)->dwFolderID;
            }
            set
            {
                ((CResourceData*)m_pData)->dwFolderID = value;
            }
        }

        public virtual unsafe Int32 ResourceVersion
        {
            get
            {
                return ((CResourceData*)m_pData)->iResourceVersion;
            }
        }

        public virtual ResourceType Type
        {
            get;
        }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Gives the accessor a pointer into this object's native record, which stays valid
            // only until the object is disposed.
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
    }

    public abstract class DeviceResourceBase : ResourceObjectBase2
    {
        public DeviceResourceBase()
            : base(OBJECT_TYPE.OT_RESOURCE)
        {
        }
    }
}
