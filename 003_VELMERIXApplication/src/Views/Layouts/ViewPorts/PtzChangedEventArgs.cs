using System;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// Raised by IPtzController when its Capabilities changed; re-read the property.
	/// </summary>
	public class PtzCapabilitiesChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Raised by IPtzController when its Presets changed; re-read the array.
	/// </summary>
	public class PresetsChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Raised by IPtzController when its Tours changed; re-read the array.
	/// </summary>
	public class ToursChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Raised by IPtzController when its Modes changed; re-read the array.
	/// </summary>
	public class ModesChangedEventArgs : EventArgs
	{
	}
}
