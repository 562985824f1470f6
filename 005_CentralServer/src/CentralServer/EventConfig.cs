/*
 * Managed holders for event parameters that cross the native boundary: an external event id,
 * data-source text, a video wall change and a recording server connection change. Each has a
 * constructor that copies from a native parameter struct and a parameterless one for defaults. The
 * video wall and connection classes also write their values back through GetData, which returns
 * the pointer it was given.
 */
using System.ComponentModel.DataAnnotations;


namespace CentralServer
{
	public class ExternalEventData
	{
		private string	m_sEventId;

		public string EventId
		{
			get { return m_sEventId; }
			set { m_sEventId = value; }
		}

		internal unsafe ExternalEventData( CExternalEventParameters * Data )
		{
			m_sEventId = new string( Data->EventID );
		}

		public ExternalEventData()
		{
		}
	}

	public class DataSourceEventData
	{
		private string m_sText;

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		internal unsafe DataSourceEventData( CDataSourceEventParameters * Data )
		{
			m_sText = new string( Data->Text );
		}

		public DataSourceEventData()
		{
		}
	}

	public class VideoWallEventData
	{
		private int				m_iScreenId;
		private int				m_iViewPortId;
		private int				m_iObjectId;
		private VideoWallEventMode	m_eMode;

		public int ScreenId
		{
			get { return m_iScreenId; }
			set { m_iScreenId = value; }
		}

		public int ViewPortId
		{
			get { return (int)m_iViewPortId; }
			set { m_iViewPortId = value; }
		}

		public int ObjectId
		{
			get { return (int)m_iObjectId; }
			set { m_iObjectId = value; }
		}

		public VideoWallEventMode Mode
		{
			get { return m_eMode; }
			set { m_eMode = value; }
		}

		internal unsafe VideoWallEventData( CVideoWallEventParameters * Data )
		{
			m_iScreenId	  = Data->ScreenId;
			m_iViewPortId = Data->ViewportId;
			m_iObjectId   = Data->ObjectId;
			// The native int is cast without validation, so a number with no matching
			// VideoWallEventMode member is kept as that raw value.
			m_eMode		  = (VideoWallEventMode)Data->Mode;
		}

		public VideoWallEventData()
		{
			// Screen and viewport ids start at -1 and the object id at 0, with the mode set to
			// Updated.
			m_iScreenId	  = -1;
			m_iViewPortId = -1;
			m_iObjectId   = 0;
			m_eMode		  = VideoWallEventMode.Updated;
		}

		internal unsafe CVideoWallEventParameters * GetData( CVideoWallEventParameters * pData )
		{
			pData->ScreenId = m_iScreenId;
			pData->ViewportId = m_iViewPortId;
			pData->ObjectId = m_iObjectId;
			pData->Mode = (int)m_eMode;

			return pData;
		}
	}

	public class RecordingServerConnectionEventData
	{
		private bool m_bOnConnect;

		public bool OnConnect
		{
			get { return m_bOnConnect; }
			set { m_bOnConnect = value; }
		}

		internal unsafe RecordingServerConnectionEventData( CRecordingServerConnectionEventParameter * Data )
		{
			// Only exactly 1 maps to true; a native value of 2 reads as false. GetData writes 1 or
			// 0, so a value round-trips unchanged.
			m_bOnConnect = Data->OnConnect == 1 ? true : false;
		}

		public RecordingServerConnectionEventData()
		{
		}

		internal unsafe CRecordingServerConnectionEventParameter * GetData( CRecordingServerConnectionEventParameter * pData )
		{
			pData->OnConnect = m_bOnConnect ? 1 : 0;
			return pData;
		}
	}

}
