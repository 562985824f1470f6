/*
 * Result of a mail server test: an int error code with optional error text, defaulting to zero and
 * null.
 */
namespace CentralServer
{
	public class TestMailServerResponse
	{
		private int _error;
		private string _errorText;

		public int Error
		{
			get
			{
				return this._error;
			}
			set
			{
				this._error = value;
			}
		}
		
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

		public TestMailServerResponse()
		{
		}
	}
}
