using System;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.Events
{
    /// <summary>
    ///     Event what is fire if one of InputDevices shuttle is changed.
    /// </summary>
    public class InputDeviceShuttleEventArgs : EventArgs
    {
        /// <summary>
        /// Previous value of shuttle, from interval [-1 .. 1]
        /// </summary>
        public double Previous { get; set; }

        /// <summary>
        /// Current value of shuttle, from interval [-1 .. 1]
        /// </summary>
        public double Current { get; set; }

        /// <param name="previous">Previous value of shuttle, from interval [-1 .. 1]</param>
        /// <param name="current">Current value of shuttle, from interval [-1 .. 1]</param>
        public InputDeviceShuttleEventArgs(double previous, double current)
        {
            // Both values are stored as given; the [-1 .. 1] range is not checked here, so callers
            // must keep it.
            Previous = previous;
            Current = current;
        }
    }
}
