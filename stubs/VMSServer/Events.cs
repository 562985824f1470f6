// Stand-in for the product's server: what it sends a client as the client connects, from the
// "Events" section of VMSServer.json: its alert bookmarks, its messages to the operator and the
// client upgrade it offers. Each travels as a record of its fields in order. A client changes an
// alert bookmark's severity and state and adds comments to it; the server keeps the changes while
// it runs. A bookmark search finds its alert bookmarks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;

namespace VMSServer
{
	/// <summary>The lists of what the server sends a client on connection.</summary>
	public enum EventList
	{
		AlertBookmarks,
		Messages,
		UpgradeOffers
	}

	public sealed class EventSettings
	{
		public List<JObject> AlertBookmarks { get; set; } = new List<JObject>();

		public List<JObject> Messages { get; set; } = new List<JObject>();

		public List<JObject> UpgradeOffers { get; set; } = new List<JObject>();
	}

	[ComVisible(true)]
	[Guid("3e8b1f6a-94c2-4d7e-b05a-6c1d2f8e9a47")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAlertBookmarks
	{
		/// <summary>The changed bookmark's record as a VARIANT at reply (none for a bookmark it does not hold).</summary>
		int UpdateAlertBookmark(int id, int flags, int severity, int state, string comment, IntPtr reply);
	}

	public sealed partial class Domain : IAlertBookmarks
	{
		/// <summary>One list as a VARIANT of records at reply; none before the connection is up.</summary>
		public int GetEvents(EventList list, IntPtr reply)
		{
			EventSettings settings = _connection.Server?.Events;
			List<JObject> events = settings == null ? new List<JObject>() : list == EventList.AlertBookmarks ? settings.AlertBookmarks : list == EventList.Messages ? settings.Messages : settings.UpgradeOffers;
			Server.Reply(events.Select(e => Server.ToRecord(e)).ToArray(), reply);
			return ResultCodes.OK;
		}

		/// <summary>
		/// Changes the alert bookmark as flags say (1 its severity, 0x10 its state, 8 a comment of
		/// the connection's user) and gives its record, its comments last; none for a bookmark
		/// the server does not hold or before the connection is up.
		/// </summary>
		public int UpdateAlertBookmark(int id, int flags, int severity, int state, string comment, IntPtr reply)
		{
			JObject bookmark = _connection.Server?.Events.AlertBookmarks.FirstOrDefault(b => (int)b["Id"] == id);
			if (bookmark == null)
				return ResultCodes.OK;
			lock (bookmark)
			{
				if ((flags & 1) != 0)
					bookmark["Severity"] = severity;
				if ((flags & 0x10) != 0)
					bookmark["State"] = state;
				if (bookmark["Comments"] == null)
					bookmark["Comments"] = new JArray();
				if ((flags & 8) != 0)
					((JArray)bookmark["Comments"]).Add(new JObject { ["Description"] = comment, ["Created"] = DateTime.Now, ["UserName"] = _connection.User });
				Server.Reply(Server.ToRecord(bookmark), reply);
				return ResultCodes.OK;
			}
		}

		/// <summary>
		/// The alert bookmarks that match, as records at reply: the one with bookmarkId (any for
		/// 0), of one of channels (any for none), over the interval from till to (OLE automation
		/// dates; an end of 0 leaves that side open). None before the connection is up.
		/// </summary>
		internal int SearchAlertBookmarks(long bookmarkId, int[] channels, double from, double to, IntPtr reply)
		{
			EventSettings settings = _connection.Server?.Events;
			Server.Reply((settings?.AlertBookmarks ?? new List<JObject>())
				.Where(b => bookmarkId == 0 || (int)b["Id"] == bookmarkId)
				.Where(b => channels == null || channels.Length == 0 || channels.Contains((int)b["ChannelId"]))
				.Where(b => from == 0 || (DateTime)b["TimeTo"] >= DateTime.FromOADate(from))
				.Where(b => to == 0 || (DateTime)b["TimeFrom"] <= DateTime.FromOADate(to))
				.Select(b => Server.ToRecord(b)).ToArray(), reply);
			return ResultCodes.OK;
		}
	}
}
