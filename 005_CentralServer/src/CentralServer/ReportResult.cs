namespace CentralServer
{
	/// <summary>
	/// Represents result of report
	/// </summary>
	public class ReportResult
	{
		/// <summary>
		/// Its meaning depends on Status.
		/// </summary>
		private int _resultCode;
		private ReportStatus.ReportStatuses _status;
		/// <summary>
		/// Null when no report file was produced.
		/// </summary>
		private byte[] _fileData;
		/// <summary>
		/// Extension of the file held in FileData.
		/// </summary>
		private string _fileType;

		/// <summary>
		/// Some additional result param code
		/// </summary>
		public int ResultCode
		{
			get
			{
				return this._resultCode;
			}
			set
			{
				this._resultCode = value;
			}
		}

		/// <summary>
		/// Report status
		/// </summary>
		public ReportStatus.ReportStatuses Status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		/// <summary>
		/// File data, if the the report was generated
		/// </summary>
		public byte[] FileData
		{
			get
			{
				return this._fileData;
			}
			set
			{
				this._fileData = value;
			}
		}

		/// <summary>
		/// File extention
		/// </summary>
		public string FileType
		{
			get
			{
				return this._fileType;
			}
			set
			{
				this._fileType = value;
			}
		}

		public ReportResult()
		{
		}
	}
}
