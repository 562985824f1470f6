/*
 * Holds preset and tour data for a channel and the event arguments that report it. A Tour owns an
 * ordered array of route points, each pointing at a Preset with a timeout. A capability-change
 * event delivers the capabilities together with the preset and tour arrays. Cloning copies tours
 * and route points but leaves presets shared by reference.
 */
using System;
using System.Windows.Threading;
using Quanelin;

namespace Quanelin
{
	public class Preset : ICloneable
	{
		private string _identifier;
		private string _title;

		public Preset(string identifier, string title)
		{
			_identifier = identifier;
			_title = title;
		}

		public Preset()
		{
			// Identifier stays null here. Title starts empty, so ToString on a fresh preset
			// returns an empty string, not null.
			_title = string.Empty;
		}

		public string Identifier
		{
			get => _identifier;
			set => _identifier = value;
		}

		public string Title
		{
			get => _title;
			set => _title = value;
		}

		public Preset Clone()
		{
			string title = _title;
			return new Preset(_identifier, title);
		}

		/// <summary>
		/// Compares identifiers only, so presets with the same identifier but different titles
		/// count as equal. The argument must not be null.
		/// </summary>
		public bool Equals(Preset preset) => _identifier == preset._identifier;

		public override string ToString() => _title;

		public virtual object InterfaceClone() => Clone();

		/// <summary>
		/// The explicit interface call goes through virtual InterfaceClone. A subclass can change
		/// what ICloneable returns while the typed Clone keeps its return type.
		/// </summary>
		object ICloneable.Clone() => InterfaceClone();
	}

	public class TourRoutPoint : ICloneable
	{
		private Preset _preset;
		private int _timeout;

		public TourRoutPoint()
		{
			_preset = null;
			_timeout = 10000;
		}

		public Preset Preset
		{
			get => _preset;
			set => _preset = value;
		}

		public int Timeout
		{
			get => _timeout;
			set => _timeout = value;
		}

		/// <summary>
		/// The clone shares the same Preset object as the original; only the timeout is an
		/// independent copy.
		/// </summary>
		public TourRoutPoint Clone() => new TourRoutPoint {_preset = _preset, _timeout = _timeout};

		public virtual object InterfaceClone() => Clone();

		object ICloneable.Clone() => InterfaceClone();
	}

	public class Tour : ICloneable
	{
		private int _identifier;
		private string _title;
		private bool _startup;
		private TourRoutPoint[] _routPoints;

		public Tour()
		{
			_identifier = 0;
			_title = string.Empty;
			_startup = false;
			_routPoints = new TourRoutPoint[0];
		}

		public int Identifier
		{
			get => _identifier;
			set => _identifier = value;
		}

		public string Title
		{
			get => _title;
			set => _title = value;
		}

		public bool Startup
		{
			get => _startup;
			set => _startup = value;
		}

		public TourRoutPoint[] RoutPoints
		{
			get => _routPoints;
			set => _routPoints = value;
		}

		public Tour Clone()
		{
			var clone = new Tour
			{
				_identifier = _identifier,
				_title = _title,
				_startup = _startup,
				_routPoints = new TourRoutPoint[_routPoints.Length]
			};
			// Each point is cloned into the same index, so the route order is kept. Every element
			// must be non-null, or Clone throws.
			int i = 0;
			foreach (TourRoutPoint routPoint in _routPoints)
			{
				TourRoutPoint tourRoutPoint = routPoint.Clone();
				clone._routPoints[i] = tourRoutPoint;
				++i;
			}

			return clone;
		}

		public virtual object InterfaceClone() => Clone();

		object ICloneable.Clone() => InterfaceClone();
	}

	public class ChannelCapabilitiesChangedEventArgs : EventArgs
	{
		private ChannelCapabilities _capabilities;
		private Preset[] _presets;
		private Tour[] _tours;

		public ChannelCapabilitiesChangedEventArgs()
		{
			// Starts as None with empty arrays, so handlers can iterate presets and tours without
			// null checks.
			Capabilities = ChannelCapabilities.None;
			Presets = new Preset[0];
			Tours = new Tour[0];
		}

		public ChannelCapabilities Capabilities
		{
			get => _capabilities;
			set => _capabilities = value;
		}

		public Preset[] Presets
		{
			get => _presets;
			set => _presets = value;
		}

		public Tour[] Tours
		{
			get => _tours;
			set => _tours = value;
		}
	}

	public class ChannelNotificationEventArgs : EventArgs
	{
		private int _notification;
		private object _notificationData;

		public int Notification
		{
			get => _notification;
			set => _notification = value;
		}

		public object NotificationData
		{
			get => _notificationData;
			set => _notificationData = value;
		}
	}

	public class ChannelNotificationDataConverter
	{
	}
}
