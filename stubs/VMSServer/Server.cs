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
		ClientUnits,
		VideoWalls,
		ControlPanels,
		ControlPanelItems,
		ArchiveTracks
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

		public VersionSettings Version => _settings.Version;

		public Guid CentralServerId => _settings.CentralServer.Id;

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
			List<JObject> resources = (List<JObject>)typeof(ResourceSettings).GetProperty(list.ToString()).GetValue(_settings.Resources);
			return resources.Select(r => (object)ToRecord(r)).ToArray();
		}

		/// <summary>
		/// The streams (their bits) among streams that the archive tracks of the channel with
		/// channelGuid hold.
		/// </summary>
		public object[] GetArchiveStreams(string channelGuid, int streams)
		{
			int held = _settings.Resources.ArchiveTracks
				.Where(t => (string)t["Channel"]?["ChannelGuid"] == channelGuid)
				.Aggregate(0, (all, t) => all | (int)t["Streams"]);
			return Enumerable.Range(0, 31).Select(bit => 1 << bit).Where(bit => (held & streams & bit) != 0).Select(bit => (object)bit).ToArray();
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
