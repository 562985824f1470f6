// Stand-in for the product's server: the one server of this process, reached by the host name in
// its settings (no sockets, no address). It holds the users, the central server and the resource
// lists of VMSServer.json, and no recordings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;

namespace VMSServer
{
	/// <summary>The resource lists the client asks for.</summary>
	public enum ResourceList
	{
		Servers,
		Channels,
		Layouts,
		VisualGroups,
		Relations,
		ControlPanels,
		ControlPanelItems,
		VideoWalls,
		VideoWallCommands
	}

	public sealed class Server
	{
		private static readonly Lazy<Server> s_instance = new Lazy<Server>(() => new Server(ServerSettings.Load()));

		private readonly ServerSettings _settings;

		private Server(ServerSettings settings)
		{
			_settings = settings;
		}

		/// <summary>The server that answers to host, or null when none does.</summary>
		public static Server Find(string host)
		{
			Server server = s_instance.Value;
			return !string.IsNullOrEmpty(host) && string.Equals(host, server._settings.Host, StringComparison.OrdinalIgnoreCase) ? server : null;
		}

		public string Host => _settings.Host;

		public VersionSettings Version => _settings.Version;

		public Guid CentralServerId => _settings.CentralServer.Id;

		public string CentralServerTitle => _settings.CentralServer.Title;

		/// <summary>OK for a user and password it holds, else E_INVALID_USERNAME_OR_PASSWORD.</summary>
		public int Authorize(string user, string password)
		{
			bool known = _settings.Users.Any(u => string.Equals(u.Name, user, StringComparison.OrdinalIgnoreCase) && u.Password == (password ?? string.Empty));
			return known ? ResultCodes.OK : ResultCodes.InvalidUserNameOrPassword;
		}

		/// <summary>Sends no code anywhere and answers that it did (OK).</summary>
		public int SendTwoFactorCode(string method, bool resend)
		{
			return ResultCodes.OK;
		}

		/// <summary>
		/// One list as object[] of records, each record an object[] of its fields in order (a
		/// nested list of records, such as a layout's view ports, the same way).
		/// </summary>
		public object[] GetResources(ResourceList list)
		{
			List<JObject> resources;
			switch (list)
			{
				case ResourceList.Servers: resources = _settings.Resources.Servers; break;
				case ResourceList.Channels: resources = _settings.Resources.Channels; break;
				case ResourceList.Layouts: resources = _settings.Resources.Layouts; break;
				case ResourceList.Relations: resources = _settings.Resources.Relations; break;
				case ResourceList.ControlPanels: resources = _settings.Resources.ControlPanels; break;
				case ResourceList.ControlPanelItems: resources = _settings.Resources.ControlPanelItems; break;
				case ResourceList.VideoWalls: resources = _settings.Resources.VideoWalls; break;
				case ResourceList.VideoWallCommands: resources = _settings.Resources.VideoWallCommands; break;
				default: resources = _settings.Resources.VisualGroups; break;
			}
			return resources.Select(r => (object)ToRecord(r)).ToArray();
		}

		private static object ToRecord(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					return ((JObject)token).Properties().Select(p => ToRecord(p.Value)).ToArray();
				case JTokenType.Array:
					return token.Select(ToRecord).ToArray();
				default:
					return ((JValue)token).Value is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : ((JValue)token).Value;
			}
		}

		/// <summary>Writes value into the VARIANT at reply, the form every reply travels in.</summary>
		internal static void Reply(object value, IntPtr reply)
		{
			if (reply != IntPtr.Zero)
				Marshal.GetNativeVariantForObject(value, reply);
		}
	}
}
