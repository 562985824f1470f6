/*
 * Adds enable state and entry fields to data channel resources, reading each one straight from the
 * native record. The parent resource id comes from ParentId rather than from the shared
 * CSObjectRecord lookup.
 */
using System;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    public class DataEntry : DataResourceBase, IEnableable
    {
        public override int GetParentResourceId()
        {
            return ParentId;
        }

        protected DataEntry( OBJECT_TYPE Type) : base(Type) { } 

        #region IEnableable
        public virtual unsafe bool IsEnabled
        {
            // Only a stored 1 counts as enabled; 0 or any other value, such as 2, reads as false.
            // The setter writes only 1 or 0.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (m_pData->Enable == 1); }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_pData->Enable = (value ? 1 : 0); }
        }
        #endregion

        public unsafe Guid SourceGuid
        {
            // Parses the native text on each read; Guid.Parse throws FormatException when the text
            // is not a valid GUID.
            get { return Guid.Parse(new String(m_pData->SourceGuid)); }
        }

		public unsafe int ParentId
        {
	        get { return m_pData->ParentId; }
	        set { m_pData->ParentId = value; }
        }

		public unsafe int ServerId
        {
	        get { return m_pData->ServerId; }
        }

		public unsafe int RecordingGroupId
        {
	        get { return m_pData->RecordingGroup; }
	        set { m_pData->RecordingGroup = value; }
        }

		public unsafe int MainStorageId
        {
	        get { return m_pData->MainStorage; }
	        set { m_pData->MainStorage = value; }
        }

		public unsafe String DataId
        {
	        get { return new String(m_pData->DataId); }
        }
    }
}
