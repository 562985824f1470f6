// Stand-in for the product's server: what it sends a client as the client connects, from the
// "Events" section of VMSServer.json: its alert bookmarks, its messages to the operator and the
// client upgrade it offers. Each travels as the other lists do (a record of its fields in order).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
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

		internal static readonly Lazy<EventSettings> Instance = new Lazy<EventSettings>(() =>
		{
			string assembly = new Uri(typeof(EventSettings).Assembly.CodeBase).LocalPath;
			JToken events = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(assembly), "VMSServer.json")))["Events"];
			return events?.ToObject<EventSettings>() ?? new EventSettings();
		});
	}

	public sealed partial class Domain
	{
		/// <summary>One list as object[] of records; none before the connection is up.</summary>
		public object[] GetEvents(EventList list)
		{
			if (_connection.Server == null)
				return new object[0];
			EventSettings settings = EventSettings.Instance.Value;
			List<JObject> events = list == EventList.AlertBookmarks ? settings.AlertBookmarks : list == EventList.Messages ? settings.Messages : settings.UpgradeOffers;
			return events.Select(e => Server.ToRecord(e)).ToArray();
		}
	}
}
