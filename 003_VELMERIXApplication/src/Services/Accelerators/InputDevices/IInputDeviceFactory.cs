/*
 * Factory contract returning the available input devices as an enumerable.
 */
using System.Collections.Generic;

namespace VELMERIX.Application.Services.Accelerators.InputDevices
{
    public interface IInputDeviceFactory
    {
        IEnumerable<IInputDevice> GetDevices();
    }
}
