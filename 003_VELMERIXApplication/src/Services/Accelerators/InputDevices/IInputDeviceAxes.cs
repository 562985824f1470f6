/*
 * Settable pan, tilt and zoom doubles on an axes type that must also be comparable.
 */
using System;

namespace VELMERIX.Application.Services.Accelerators.InputDevices
{
    public interface IInputDeviceAxes : IComparable
    {
        double Pan { get; set; }
        double Tilt { get; set; }
        double Zoom { get; set; }
    }
}
