using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common;

namespace VELMERIX.Application.IPC
{
	/// <summary>
	/// Asks the running instance to show channels live or in playback. The HTTP API's /navigate
	/// builds one; a second instance started with navigation keys sends one to the first, as
	/// JSON through WM_COPYDATA (see NavigationMessageReceiver).
	/// </summary>
	public class NavigationMessage
	{
		public LayoutViewModelMode Mode { get; set; }

		public List<NavigationMessageChannelData> Channels { get; set; } = new List<NavigationMessageChannelData>();

		public DateTime Time { get; set; }

		public DateTime? SinceTime { get; set; }

		public DateTime? TillTime { get; set; }

		/// <summary>
		/// Reads the navigation keys of a command line:
		/// <c>channel</c> one or more channel identifiers (required),
		/// <c>server</c> the server identifier (absent: the first connected server, as in the HTTP API),
		/// <c>preset</c> the PTZ preset index (absent: -1, none),
		/// <c>mode</c> "live" (default) or "playback",
		/// <c>time</c>, <c>since</c>, <c>till</c> the playback time and its bounds (absent time: now).
		/// Returns null when no valid channel identifier is given.
		/// </summary>
		public static NavigationMessage FromCommandLineArgs(CommandLineArguments args)
		{
			Guid.TryParse(args.GetValues("server").FirstOrDefault(), out Guid serverIdentifier);
			if (!int.TryParse(args.GetValues("preset").FirstOrDefault(), out int presetIndex))
			{
				presetIndex = -1;
			}

			var message = new NavigationMessage();
			foreach (string value in args.GetValues("channel"))
			{
				if (int.TryParse(value, out int identifier))
				{
					message.Channels.Add(new NavigationMessageChannelData
					{
						ServerIdentifier = serverIdentifier,
						Identifier = identifier,
						PresetIndex = presetIndex
					});
				}
			}

			if (message.Channels.Count == 0)
			{
				return null;
			}

			message.Mode = string.Equals(args.GetValues("mode").FirstOrDefault(), "playback", StringComparison.OrdinalIgnoreCase)
				? LayoutViewModelMode.Playback
				: LayoutViewModelMode.Live;
			message.Time = ReadTime(args, "time") ?? DateTime.UtcNow;
			message.SinceTime = ReadTime(args, "since");
			message.TillTime = ReadTime(args, "till");

			return message;
		}

		private static DateTime? ReadTime(CommandLineArguments args, string key)
		{
			if (DateTime.TryParse(args.GetValues(key).FirstOrDefault(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime time))
			{
				return time;
			}

			return null;
		}
	}

	public class NavigationMessageChannelData
	{
		public Guid ServerIdentifier { get; set; }

		public int Identifier { get; set; }

		public int PresetIndex { get; set; }
	}
}
