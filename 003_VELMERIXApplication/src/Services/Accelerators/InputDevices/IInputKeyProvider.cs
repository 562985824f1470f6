/*
 * Key provider contract that pairs RequestKey and CancelRequestKey calls with a KeyReceived event
 * carrying InputDeviceKeyEventArgs, and redeclares ToString.
 */
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;
using System;

namespace VELMERIX.Application.Services.Accelerators.InputDevices
{
    public interface IInputKeyProvider
    {
        event EventHandler<InputDeviceKeyEventArgs> KeyReceived;
        string ToString();
        void RequestKey();
        void CancelRequestKey();
    }
}
