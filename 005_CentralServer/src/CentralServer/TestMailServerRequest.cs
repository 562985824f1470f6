/*
 * Request to test a mail server by id with a recipient address, subject and body; the address is a
 * plain string with no format check, and all strings start null.
 */
namespace CentralServer
{
	public class TestMailServerRequest
	{
		private int _mailServerId;
		private string _email;
		private string _subject;
		private string _body;

		public int MailServerId
		{
			get
			{
				return this._mailServerId;
			}
			set
			{
				this._mailServerId = value;
			}
		}
		
		public string Email
		{
			get
			{
				return this._email;
			}
			set
			{
				this._email = value;
			}
		}
		
		public string Subject
		{
			get
			{
				return this._subject;
			}
			set
			{
				this._subject = value;
			}
		}
		
		public string Body
		{
			get
			{
				return this._body;
			}
			set
			{
				this._body = value;
			}
		}

		public TestMailServerRequest()
		{
		}
	}
}
