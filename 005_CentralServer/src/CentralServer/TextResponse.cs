namespace CentralServer
{
	using System.IO.Compression;

	/// <summary>
	/// Represents service response with large string data
	/// </summary>
	public class TextResponse
	{
		private ServerErrorCode _errorCode;
		private string _errorText;
		/// <summary>
		/// When set, Text carries compressed content and must be unpacked before use.
		/// </summary>
		private bool _isCompresed;
		private string _text;

		/// <summary>
		/// Service error code
		/// </summary>
		public ServerErrorCode ErrorCode
		{
			get
			{
				return this._errorCode;
			}
			set
			{
				this._errorCode = value;
			}
		}
		
		/// <summary>
		/// Service error text
		/// </summary>
		public string ErrorText
		{
			get
			{
				return this._errorText;
			}
			set
			{
				this._errorText = value;
			}
		}
		
		/// <summary>
		/// Specifies whether Text field is compressed
		/// </summary>
		public bool IsCompresed
		{
			get
			{
				return this._isCompresed;
			}
			set
			{
				this._isCompresed = value;
			}
		}
		
		/// <summary>
		/// Response text
		/// </summary>
		public string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		public TextResponse()
		{
		}
	}
}
