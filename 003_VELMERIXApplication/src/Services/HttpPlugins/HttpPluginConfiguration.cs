/*
 * Holds a plugin's title and URI, which Newtonsoft.Json maps to the JSON keys "title" and "uri".
 */
using Newtonsoft.Json;
using System;

namespace VELMERIX.Application.Services.HttpPlugins
{
	public class HttpPluginConfiguration
	{
		[JsonProperty( "title" )]
		public string Title
		{
			get; set;
		}

		[JsonProperty( "uri" )]
		public string Uri
		{
			get; set;
		}
	}
}
