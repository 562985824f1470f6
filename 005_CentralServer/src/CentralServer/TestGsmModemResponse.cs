/*
 * Result of a GSM modem test: an int error code plus a free-text AdditionaInfo string, defaulting
 * to zero and null.
 */
namespace CentralServer
{
	public class TestGsmModemResponse
	{
		private int _error;
		private string _additionaInfo;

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

		public string AdditionaInfo
		{
			get
			{
				return this._additionaInfo;
			}
			set
			{
				this._additionaInfo = value;
			}
		}

		public TestGsmModemResponse()
		{
		}
	}
}
