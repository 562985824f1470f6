/*
 * Contract for controlling a pan-tilt-zoom channel from a view port. It exposes capabilities,
 * presets, tours and modes, each with its own change event, plus an enabled flag with an event. It
 * also offers pan, tilt, zoom, focus and iris control, with automatic focus and iris, and preset
 * and tour management.
 */
using System;
using System.Windows;
using Quanelin;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IPtzController
	{
		event EventHandler<PtzCapabilitiesChangedEventArgs> CapabilitiesChanged;
		event EventHandler<PresetsChangedEventArgs> PresetsChanged;
		event EventHandler<ToursChangedEventArgs> ToursChanged;
		event EventHandler<ModesChangedEventArgs> ModesChanged;
		event EventHandler IsEnabledChanged;

		ChannelCapabilities Capabilities { get; }

		Preset[] Presets { get; }

		Tour[] Tours { get; }

		PtzMode[] Modes { get; }

		bool IsEnabled { get; set; }

		/// <summary>
		/// Point and Rect in these members are the WPF types from System.Windows.
		/// </summary>
		void PanTilt(Point value);

		void ExecutePanTiltCommand(PanTiltCommand command);

		void Zoom(double value);

		/// <summary>
		/// ZoomStep takes a position and a signed delta, while ZoomRegion takes a whole rectangle.
		/// </summary>
		void ZoomStep(Point position, double delta);

		void ZoomRegion(Rect region);

		void Focus(double value);

		void AutoFocus();

		void Iris(double value);

		void AutoIris();

		void ActivatePreset(Preset preset);

		void SavePreset(Preset preset);

		void AddPreset(Preset preset);

		void RemovePreset(Preset preset);

		void ActivateTour(Tour tour);

		void DeactivateTour();

		void SaveTour(Tour tour);

		void RemoveTour(Tour tour);

		void SetMode(PtzMode mode);
	}
}
