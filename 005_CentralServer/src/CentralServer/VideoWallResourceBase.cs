using System;
using System.Linq;

using VMS.Shared;


namespace CentralServer
{
    /// <summary>
    /// This class is a base class for video wall resources.
    /// </summary>
    /// <remarks>
    /// VideoWallResourceBase provides an implementation for IResource.  Also inherited from VideoWallObjectBase.
    /// </remarks>
    public abstract class VideoWallResourceBase : VideoWallObjectBase, IResource
    {
        /// <summary>
        /// Constructor for resources.
        /// </summary>
        /// <param name="ObjectType">
        /// Server object type.
        /// </param>
        protected VideoWallResourceBase(OBJECT_TYPE ObjectType) :
            base(ObjectType)
        {

        }
        #region IResource Members

        /// <summary>
        /// Resource's Title property.
        /// </summary>
        public virtual unsafe string Title 
        {
            get
            {
                // Offset 16 holds a 32-bit pointer to a null-terminated UTF-16 title. A new
                // managed string is made on each read.
                nint nPtr = (nint)m_pData + 16;

                return new string((char*)*(int*)nPtr);
            }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        /// <summary>
        /// Resource's FolderId property.
        /// </summary>
        public virtual unsafe int FolderId
        {
            set
            {
                // The folder id is the 32-bit field at byte offset 20.
                nint nPtr = (nint)m_pData + 20;

                *(int*)nPtr = value;
            }

            get
            {
                nint nPtr = (nint)m_pData + 20;

                return *(int*)nPtr;
            }
        }

        /// <summary>
        /// Resource's ResourceVersion property.
        /// </summary>
        public virtual unsafe int ResourceVersion
        {
            get
            {
                // The resource version is read-only here and sits at byte offset 4.
                nint nPtr = (nint)m_pData + 4;

                return *(int*)nPtr;
            }
        }

        /// <summary>
        /// Resource's Type property.
        /// </summary>
        public virtual ResourceType Type
        {
            get;
        }

        /// <summary>
        /// Gets data accessor.
        /// </summary>
        /// <param name="DataAccessor">
        /// Resource Data Accessor.
        /// </param>
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            // Passes the same block cast as resource data, because the resource fields share its
            // layout.
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }

        #endregion // IResource Members

    }
}
