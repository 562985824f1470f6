/*
 * Pairs a value string with a token string; both start null and are stored unchecked.
 */
namespace CentralServer
{
	public class SecurityActionParameterValue
	{
		private string _value;
		private string _token;

		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		
		public string Token
		{
			get
			{
				return this._token;
			}
			set
			{
				this._token = value;
			}
		}

		public SecurityActionParameterValue()
		{
		}
	}
}
