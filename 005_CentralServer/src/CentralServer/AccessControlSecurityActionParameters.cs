/*
 * Holds a security action token and a string-to-string parameter dictionary; Parameters stays null
 * until a caller assigns one, because the constructor creates none.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class AccessControlSecurityActionParameters
	{
		private string _token;
		private Dictionary<string, string> _parameters;
		public string Token
		{
			get => _token;
			set => _token = value;
		}

		public Dictionary<string, string> Parameters
		{
			get => _parameters;
			set => _parameters = value;
		}

		public AccessControlSecurityActionParameters()
		{
		}
	}
}
