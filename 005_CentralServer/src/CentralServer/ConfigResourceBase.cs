/*
 * Exposes recording group objects as resources: title, folder and version are read and written
 * directly in the inherited native group record. Every change lands in the same memory that
 * cloning, serialization and data accessors use.
 */
using System;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Recording Group Header base
    /// </summary>
    public abstract class ConfigResourceBase : RecordingConfigBase, IResource
    {
        protected ConfigResourceBase( OBJECT_TYPE ObjectType ) : base(ObjectType) { }

        #region IResource
        public virtual unsafe String Title
        {
            // Builds a new managed string from the native title on every read.
            get { return new String(m_pData->Title); }
            set { global::CentralServer.CSObjectRecord.SetTitle(m_pData, value); }
        }

        public virtual unsafe int FolderId
        {
            get { return m_pData->FolderID; }
            set { m_pData->FolderID = value; }
        }

		public virtual unsafe int ResourceVersion
        {
	        get { return m_pData->ResourceVersion; }
        }

        /// <summary>
        /// No constructor here assigns this get-only property, so it reads as the default
        /// ResourceType value unless a subclass overrides it.
        /// </summary>
        public virtual ResourceType Type { get; }

        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor)
        {
            DataAccessor.SetDataPtr((CResourceData*)m_pData);
        }
        #endregion
    }
}
