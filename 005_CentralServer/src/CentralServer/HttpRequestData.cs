/*
 * Holds an HTTP request's path, host, port and credentials in plain managed fields, with no native
 * memory behind them.
 */
namespace CentralServer
{
	public class HttpRequestData
	{
		private string path;

		private string host;

		private int port;

		private string user;

		private string password;

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public string Host
		{
			get
			{
				return host;
			}
			set
			{
				host = value;
			}
		}

		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}

		public string User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		/// <summary>
		/// A null password means unset, while an empty string still counts as set. ResetPassword
		/// returns the password to null.
		/// </summary>
		public bool IsPasswordSet => password != null;

		public void ResetPassword()
		{
			password = null;
		}

		/// <summary>
		/// The port starts at 80 and keeps that value until it is assigned.
		/// </summary>
		public HttpRequestData()
		{
			port = 80;
		}
	}
}
