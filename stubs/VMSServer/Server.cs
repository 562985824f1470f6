// Stand-in for the product's server: the one server of this process, reached by the host name in
// its settings (no sockets, no address). It holds the users, the central server and the resource
// lists of VMSServer.json (less the layouts deleted: Layouts.cs), its video wall screens' state
// (VideoWalls.cs), and no recordings. A path is a local archive's host (LocalArchives.cs).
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
		ArchiveTracks,
		VcaCounters
	}

	public sealed partial class Server
	{
		private static readonly Lazy<Server> s_instance = new Lazy<Server>(() => new Server(ServerSettings.Load()));

		private readonly ServerSettings _settings;

		private Server(ServerSettings settings)
		{
			_settings = settings;
			LoadScreens();
		}

		/// <summary>The server that answers to host (or the local archive at that path), or null when none does.</summary>
		public static Server Find(string host)
		{
			Server server = s_instance.Value;
			return !string.IsNullOrEmpty(host) && string.Equals(host, server._settings.Host, StringComparison.OrdinalIgnoreCase) ? server : FindArchive(host);
		}

		public VersionSettings Version => _settings.Version;

		public Guid CentralServerId => _settings.CentralServer.Id;

		public int Features => _settings.CentralServer.Features;

		public EventSettings Events => _settings.Events;

		/// <summary>
		/// The licence of its settings as a record, when it has expired (before today); else null: a
		/// licence without an expiry or not yet expired is never reported.
		/// </summary>
		public object[] GetExpiredLicense()
		{
			int expiration = (int?)_settings.License?["ExpirationDate"] ?? 0;
			return expiration > 0 && DateTime.FromOADate(expiration) < DateTime.Today ? (object[])ToRecord(_settings.License) : null;
		}

		/// <summary>OK for a user and password it holds (any for a local archive), else E_INVALID_USERNAME_OR_PASSWORD.</summary>
		public int Authorize(string user, string password)
		{
			bool known = IsArchive || _settings.Users.Any(u => string.Equals(u.Name, user, StringComparison.OrdinalIgnoreCase) && u.Password == (password ?? string.Empty));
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

		/// <summary>The values of the panel's items: each its item id, then the fields of its value.</summary>
		public object[] GetControlPanelValues(int panelId)
		{
			return _settings.Resources.ControlPanelItems
				.Where(i => (int)i["PanelId"] == panelId && i["Value"] != null)
				.Select(i => (object)new[] { (object)(string)i["ItemId"] }.Concat((object[])ToRecord(i["Value"])).ToArray())
				.ToArray();
		}

		/// <summary>
		/// The readings of a counter from from till the end of the day to (OLE automation dates) on
		/// the days weekDays marks (bit 0 Sunday) and, unless fromTime is -1, at times of day from
		/// fromTime till toTime (day fractions; over midnight when toTime is not after fromTime),
		/// grouped by interval (the client's ReportGroupingInterval; weeks start on firstDayOfWeek):
		/// per group its time, the change over it, its maximum, minimum, first, last and average reading.
		/// </summary>
		public object[] GetVcaCounterReport(int channelId, int deviceCounterId, double from, double to, int interval, int firstDayOfWeek, int weekDays, double fromTime, double toTime)
		{
			JObject counter = _settings.Resources.VcaCounters.FirstOrDefault(c => (int)c["ChannelId"] == channelId && (int)c["DeviceCounterId"] == deviceCounterId);
			if (counter == null)
				return new object[0];
			DateTime since = DateTime.FromOADate(from), till = DateTime.FromOADate(to);
			return counter["Values"]
				.Select(v => new { Time = (DateTime)v["Time"], Value = (int)v["Value"] })
				.Where(v => v.Time >= since && v.Time.Date <= till && (weekDays & 1 << (int)v.Time.DayOfWeek) != 0)
				.Where(v => fromTime < 0 || (fromTime < toTime
					? v.Time.TimeOfDay.TotalDays >= fromTime && v.Time.TimeOfDay.TotalDays < toTime
					: v.Time.TimeOfDay.TotalDays >= fromTime || v.Time.TimeOfDay.TotalDays < toTime))
				.OrderBy(v => v.Time)
				.GroupBy(v => GroupTime(v.Time, interval, (DayOfWeek)firstDayOfWeek, since))
				.Select(g => (object)new object[]
				{
					g.Key.ToOADate(), g.Last().Value - g.First().Value, g.Max(v => v.Value), g.Min(v => v.Value),
					g.First().Value, g.Last().Value, g.Average(v => v.Value)
				})
				.ToArray();
		}

		/// <summary>The start of the group of time (a cycle's place in year 1 for the cyclic groupings).</summary>
		private static DateTime GroupTime(DateTime time, int interval, DayOfWeek firstDayOfWeek, DateTime since)
		{
			switch (interval)
			{
				case 1: return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
				case 2: return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
				case 3: return time.Date;
				case 4: return time.Date.AddDays(-(((int)time.DayOfWeek - (int)firstDayOfWeek + 7) % 7));
				case 5: return new DateTime(time.Year, time.Month, 1);
				case 7: return new DateTime(1, 1, 1).AddDays(((int)time.DayOfWeek - (int)firstDayOfWeek + 7) % 7);
				case 8: return new DateTime(1, 1, 1, time.Hour, 0, 0);
				case 9: return new DateTime(1, 1, time.Day);
				case 10: return new DateTime(1, time.Month, 1);
				case 11: return new DateTime(time.Year, (time.Month - 1) / 3 * 3 + 1, 1);
				default: return since;
			}
		}

		internal static object ToRecord(JToken token)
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
