/*
 * Declares an event through which a source reports shuttle input.
 */
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;

namespace VELMERIX.Application.Services.Accelerators.InputDevices {
    public interface IListenShuttle {
        event System.EventHandler<InputDeviceShuttleEventArgs> ShuttleReceived;
    }
}
