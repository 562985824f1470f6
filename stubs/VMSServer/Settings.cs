// Stand-in for the product's server: its settings, read from VMSServer.json beside this assembly
// (the host name it answers to, its version, its users, the central server, the resources it
// hands out in lists and what it sends on connection, its licence). Nothing in the file makes anything
// licensed: the server reports its licence only once it has expired.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VMSServer
{
	public sealed class ServerSettings
	{
		public string Host { get; set; }

		public VersionSettings Version { get; set; }

		public List<UserSettings> Users { get; set; } = new List<UserSettings>();

		public CentralServerSettings CentralServer { get; set; }

		/// <summary>
		/// Its licence: the fields of the client's licence record in offset order (ChannelCount,
		/// VAChannelCount, FeatureFlags2, Type, FeatureFlags (bit 14 subscription), ExpirationDate: an
		/// OLE automation date in whole days, 46023 is 2026-01-01).
		/// </summary>
		public JObject License { get; set; }

		public ResourceSettings Resources { get; set; } = new ResourceSettings();

		public EventSettings Events { get; set; } = new EventSettings();

		/// <summary>
		/// The settings file that ships beside the stand-in's assembly (where it was loaded from,
		/// not a shadow copy).
		/// </summary>
		public static ServerSettings Load()
		{
			string assembly = new Uri(typeof(ServerSettings).Assembly.CodeBase).LocalPath;
			string path = Path.Combine(Path.GetDirectoryName(assembly), "VMSServer.json");
			return JsonConvert.DeserializeObject<ServerSettings>(File.ReadAllText(path));
		}
	}

	public sealed class VersionSettings
	{
		public int Major { get; set; }

		public int Minor { get; set; }

		public int Architecture { get; set; }

		public string OemName { get; set; }

		public string ProductName { get; set; }
	}

	public sealed class UserSettings
	{
		public string Name { get; set; }

		public string Password { get; set; }
	}

	public sealed class CentralServerSettings
	{
		public Guid Id { get; set; }

		public string Title { get; set; }

		/// <summary>What the server offers (the client's ServerFeatures bits).</summary>
		public int Features { get; set; }
	}

	/// <summary>
	/// Each resource is the fields of the client's record in their order (the resource part: Id,
	/// ResourceVersion, FolderId, Title, ResourceType; then the record's own fields, the change
	/// type among them: 0 added, 1 updated).
	/// </summary>
	public sealed class ResourceSettings
	{
		public List<JObject> Servers { get; set; } = new List<JObject>();

		public List<JObject> Channels { get; set; } = new List<JObject>();

		public List<JObject> Layouts { get; set; } = new List<JObject>();

		public List<JObject> VisualGroups { get; set; } = new List<JObject>();

		/// <summary>Parent and child: the members of a visual group.</summary>
		public List<JObject> Relations { get; set; } = new List<JObject>();

		/// <summary>Client units: a web page's configuration is its JSON text.</summary>
		public List<JObject> ClientUnits { get; set; } = new List<JObject>();

		/// <summary>A wall's Screens: id, title and rectangle (X, Y, Width, Height) each.</summary>
		public List<JObject> VideoWalls { get; set; } = new List<JObject>();

		/// <summary>A panel's UiData is its layout (the client's ControlPanelSettings JSON).</summary>
		public List<JObject> ControlPanels { get; set; } = new List<JObject>();

		/// <summary>
		/// The channels' archive tracks: the channel (server, domain, channel guid), the channel's
		/// id, the type (0 primary), title, streams (ArchiveTrackStreams bits), operational and
		/// duration. They hold no samples.
		/// </summary>
		public List<JObject> ArchiveTracks { get; set; } = new List<JObject>();

		/// <summary>
		/// The VCA counters of the channels: channel, counter id, name and the readings over time
		/// (Time, Value) that reports are made of.
		/// </summary>
		public List<JObject> VcaCounters { get; set; } = new List<JObject>();

		/// <summary>
		/// The items of the control panels: the change type first, then the item's fields, and
		/// last its Value that a control panel's request answers (class, measurement unit, time,
		/// colour, type, then the value in its type's place: Int64, Double, String).
		/// </summary>
		public List<JObject> ControlPanelItems { get; set; } = new List<JObject>();

		/// <summary>
		/// The video wall screens' state at the start, as commands of their initiators
		/// (VideoWallId, ScreenId, Initiator, Type, Data: see VideoWalls.cs), in their order.
		/// </summary>
		public List<JObject> VideoWallCommands { get; set; } = new List<JObject>();
	}
}
