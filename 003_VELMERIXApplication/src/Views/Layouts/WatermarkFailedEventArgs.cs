using System;

namespace VELMERIX.Application.Views.Layouts
{
	/// <summary>
	/// The message of a watermark that failed to verify during playback.
	/// </summary>
	public class WatermarkFailedEventArgs : EventArgs
	{
		public WatermarkFailedEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; private set; }
	}
}
