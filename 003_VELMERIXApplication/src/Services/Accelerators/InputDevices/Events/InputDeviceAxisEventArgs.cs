/*
 * Carries one set of pan, tilt, zoom and focus values for an axes-changed event; the properties
 * stay settable so a pending instance can be overwritten with newer values before it is raised.
 */
using System;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.Events
{
    public class InputDeviceAxisEventArgs : EventArgs
    {
        public InputDeviceAxisEventArgs(double pan, double tilt, double zoom, double focus = 0)
        {
            this.Pan = pan;
            this.Tilt = tilt;
            this.Zoom = zoom;
            this.Focus = focus;
        }

        public double Pan { get; set; }

        public double Tilt { get; set; }

        public double Zoom { get; set; }

        public double Focus { get; set; }
    }
}
