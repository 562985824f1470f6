/*
 * Creates the device manager, initializes it with the process main window handle, and wraps every
 * device it reports in an InputDevice at construction. GetDevices hands out copies of that list.
 * Dispose disposes the wrappers before terminating the manager.
 */
using VELMERIX.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using VMS.Shared;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices
{
    public class QuanelinInputDeviceFactory : IInputDeviceFactory, System.IDisposable
    {
        public QuanelinInputDeviceFactory()
        {
            _deviceManager = new QuanelinInput.DeviceManager();
            _deviceManager.Initialize(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

            foreach (var device in _deviceManager.GetDevices().Cast<QuanelinInput.Device>().ToList())
            {
                _devices.Add(new InputDevice(device));
            }
        }

        public void Dispose()
        {
            if (_deviceManager == null)
                return;

            // The wrappers release and dispose their devices here, while the manager is still
            // initialized.
            _devices.DisposeAll();
            _devices.Clear();

            _deviceManager.Terminate();
            _deviceManager.Dispose();
            _deviceManager = null;
        }

        public IEnumerable<IInputDevice> GetDevices()
        {
            // Returns a copy, so callers can't change the factory's own list.
            return _devices.ToList();
        }

        private readonly List<InputDevice> _devices = new List<InputDevice>();

        private QuanelinInput.DeviceManager _deviceManager;
    }
}
