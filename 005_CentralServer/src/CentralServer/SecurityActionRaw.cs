/*
 * Describes a security action by title and token, with its parameter descriptors in Params, which
 * is null until a list is assigned.
 */
using System.Collections.Generic;

namespace CentralServer
{
	public class SecurityActionRaw
	{
		private string _title;
		private string _token;
		private List<SecurityActionParameterRaw> _params;
		public string Title
		{
			get => _title;
			set => _title = value;
		}
		public string Token
		{
			get => _token;
			set => _token = value;
		}
		public List<SecurityActionParameterRaw> Params
		{
			get => _params;
			set => _params = value;
		}
	}
}
