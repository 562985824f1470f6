/*
 * Carries a user, password and port, which Newtonsoft.Json maps to and from the JSON keys "user",
 * "password" and "port".
 */
using Newtonsoft.Json;

namespace VELMERIX.Application.Services.HttpPlugins
{
	public class HttpPluginInitializationData
	{
		[JsonProperty( "user" )]
		public string User
		{
			get; set;
		}

		[JsonProperty( "password" )]
		public string Password
		{
			get; set;
		}

		[JsonProperty( "port" )]
		public int Port
		{
			get; set;
		}
	}
}
