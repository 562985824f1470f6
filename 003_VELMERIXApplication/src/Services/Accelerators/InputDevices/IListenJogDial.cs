/*
 * Declares an event through which a source reports jog dial input.
 */
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;

namespace VELMERIX.Application.Services.Accelerators.InputDevices {
    public interface IListenJogDial {
        event System.EventHandler<InputDeviceJogDialEventArgs> JogDialReceived;
    }
}
