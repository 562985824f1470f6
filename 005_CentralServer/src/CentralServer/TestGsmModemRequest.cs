/*
 * Request to test a GSM modem by id with a phone number and SMS text; the strings start null and
 * nothing checks their format or length.
 */
namespace CentralServer
{
	public class TestGsmModemRequest
	{
		private int _gsmModemId;
		private string _phoneNumber;
		private string _smsText;

		public int GsmModemId
		{
			get
			{
				return this._gsmModemId;
			}
			set
			{
				this._gsmModemId = value;
			}
		}
		
		public string PhoneNumber
		{
			get
			{
				return this._phoneNumber;
			}
			set
			{
				this._phoneNumber = value;
			}
		}
		
		public string SmsText
		{
			get
			{
				return this._smsText;
			}
			set
			{
				this._smsText = value;
			}
		}

		public TestGsmModemRequest()
		{
		}
	}
}
