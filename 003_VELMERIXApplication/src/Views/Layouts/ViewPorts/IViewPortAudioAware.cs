/*
 * Lets a viewport report whether input and output audio are available and switch each one on or
 * off, with an event for every flag.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IViewPortAudioAware
	{
		event EventHandler InputAudioAvailabilityChanged;

		event EventHandler InputAudioActiveChanged;

		event EventHandler OutputAudioAvailabilityChanged;

		event EventHandler OutputAudioActiveChanged;

		bool InputAudioAvailable
		{ get; }

		bool InputAudioActive
		{
			get; set;
		}

		bool OutputAudioAvailable
		{ get; }

		bool OutputAudioActive
		{
			get; set;
		}
	}
}
