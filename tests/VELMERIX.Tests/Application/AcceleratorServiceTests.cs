/*
 * Tests AcceleratorService's key bindings against fake devices. The Service subclass opens the
 * protected persistence hooks, so a test can save bindings and load them into a new service as a
 * later run would. The Factory hands it fixed devices, and the Device stores keys as
 * JoystickInputKeyDataContract and raises KeyPressed from Press. Three tests check saved bindings,
 * held buttons and defaults. The last one runs the real Quanelin device factory with one keypad
 * named in an environment variable and presses a key by sending a UDP report on loopback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Threading;
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Accelerators;
using VELMERIX.Application.Services.Accelerators.InputDevices;
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;
using VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices;
using VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices.DataContracts;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class AcceleratorServiceTests
    {
        /// <summary>
        /// Saves every persistent group and loads storage back as user data, with its devices
        /// coming from a Factory over the given array.
        /// </summary>
        private class Service : AcceleratorService
        {
            public Service(params IInputDevice[] devices) : base(() => new Factory(devices))
            {
            }

            public DataContractsStorage Save() => OnGetPersistentData(PersistentDataGroup.All);

            public void Load(DataContractsStorage storage) => OnSetPersistentData(storage, PersistentDataSource.User, PersistentDataGroup.All);
        }

        /// <summary>
        /// Returns the same array of devices on every call, in the order given.
        /// </summary>
        private class Factory : IInputDeviceFactory
        {
            private readonly IInputDevice[] _devices;

            public Factory(IInputDevice[] devices)
            {
                _devices = devices;
            }

            public IEnumerable<IInputDevice> GetDevices() => _devices;
        }

        /// <summary>
        /// A device that keeps its keys as JoystickInputKeyDataContract, as QuanelinInputDevices.InputDevice does.
        /// </summary>
        private class Device : IInputDevice
        {
            public event EventHandler<InputDeviceKeyEventArgs> KeyPressed;
            /// <summary>
            /// Subscribing to axes or releases does nothing, so these events never reach the
            /// service.
            /// </summary>
            public event EventHandler<InputDeviceAxisEventArgs> AxesChanged { add { } remove { } }
            public event EventHandler<InputDeviceKeyEventArgs> KeyReleased { add { } remove { } }

            public string Identifier => "keyboard";
            public string Title => "Keyboard";
            public bool IsAvailable => true;
            public InputKeyBindingCollection Defaults { get; } = new InputKeyBindingCollection();

            public void Start() { }
            public List<AcceleratorCommand> GetCustomCommands() => new List<AcceleratorCommand>();
            public InputKeyBindingCollection GetDefaultBindings() => Defaults;
            public void SetCustomCommandBindings(InputKeyBindingCollection bindings) { }

            /// <summary>
            /// Stores the key's button and held buttons; a key that is not a JoystickInputKey makes
            /// the cast throw.
            /// </summary>
            public DataContractsStorage GetKeyPersistent(IInputKey key)
            {
                var storage = new DataContractsStorage();
                var joystickKey = (JoystickInputKey)key;
                storage.Add(new JoystickInputKeyDataContract { Key = joystickKey.InputKey, ModifierKeys = joystickKey.InputModifiers.ToList() });
                return storage;
            }

            /// <summary>
            /// The key's name is not stored, so a restored key always has a null name.
            /// </summary>
            public IInputKey CreateKeyFromPersistent(DataContractsStorage storage)
            {
                var data = storage.Get<JoystickInputKeyDataContract>();
                return new JoystickInputKey(null, data.Key, data.ModifierKeys);
            }

            /// <summary>
            /// Raises KeyPressed with a key named "button" whose held buttons are its modifiers,
            /// and returns the args so a test can read whether a handler set Handled.
            /// </summary>
            public InputDeviceKeyEventArgs Press(int button, params int[] held)
            {
                var args = new InputDeviceKeyEventArgs(this, new JoystickInputKey("button", button, held.ToList()));
                KeyPressed?.Invoke(this, args);
                return args;
            }
        }

        /// <summary>
        /// The binding is serialized to a string and loaded into a new service with a new device
        /// before Activate. It was set on a key named "7" but is pressed as "button", and the test
        /// still expects it to run FullScreen once and be handled.
        /// </summary>
        [Fact]
        public void SavedKeyBindingRunsItsCommandAfterTheNextStart()
        {
            var firstRunDevice = new Device();
            var firstRun = new Service(firstRunDevice);
            firstRun.Activate();
            firstRun.SetBinding(firstRunDevice, nameof(AcceleratorCommandIdentifier.FullScreen), new JoystickInputKey("7", 7, new List<int> { 3 }));
            string saved = Serializer.Serialize(firstRun.Save());

            var device = new Device();
            var service = new Service(device);
            service.Load(Serializer.Deserialize<DataContractsStorage>(saved));
            service.Activate();
            int fullScreen = 0;
            service.FindCommand(AcceleratorCommandIdentifier.FullScreen).Executed += (sender, e) => fullScreen++;

            InputDeviceKeyEventArgs pressed = device.Press(7, 3);

            Assert.Equal(1, fullScreen);
            Assert.True(pressed.Handled);
        }

        /// <summary>
        /// The default binding needs buttons 1 and 2 held. Pressing 6 alone is left unhandled,
        /// while 6 with 2 and 1, given in the other order, runs the command, so played ends at 1.
        /// </summary>
        [Fact]
        public void KeyNeedsTheSameHeldButtonsAsItsBinding()
        {
            var device = new Device();
            device.Defaults.SetBinding(nameof(AcceleratorCommandIdentifier.PlaybackTogglePlay), new JoystickInputKey(null, 6, new List<int> { 1, 2 }));
            var service = new Service(device);
            service.Activate();
            int played = 0;
            service.FindCommand(AcceleratorCommandIdentifier.PlaybackTogglePlay).Executed += (sender, e) => played++;

            bool alone = device.Press(6).Handled;
            device.Press(6, 2, 1);

            Assert.False(alone);
            Assert.Equal(1, played);
        }

        /// <summary>
        /// Clearing the binding with null is saved, so the next run loads it and leaves default key
        /// 21 unbound, while the device's own Defaults still list the key.
        /// </summary>
        [Fact]
        public void DefaultsApplyUntilTheUserChangesTheDevicesBindings()
        {
            var defaultKey = new JoystickInputKey(null, 21, null);
            var device = new Device();
            device.Defaults.SetBinding(nameof(AcceleratorCommandIdentifier.SelectNextViewport), defaultKey);
            var firstRun = new Service(device);
            firstRun.Activate();
            bool defaultAtFirst = firstRun.GetBindings(device).FindCommand(defaultKey) != null;
            firstRun.SetBinding(device, nameof(AcceleratorCommandIdentifier.SelectNextViewport), null);

            var nextRun = new Service(device);
            nextRun.Load(firstRun.Save());
            nextRun.Activate();

            Assert.True(defaultAtFirst);
            Assert.Null(nextRun.GetBindings(device).FindCommand(defaultKey));
            Assert.NotNull(device.Defaults.FindKey(nameof(AcceleratorCommandIdentifier.SelectNextViewport)));
        }
    
        /// <summary>
        /// The real factory reads its devices from VELMERIX_INPUT_DEVICES, here one named "Desk
        /// keypad" on a random port from 40000 to 59999.
        /// </summary>
        [Fact]
        public void KeyThatADeviceOfTheStandInsSettingReportsPressedRunsItsBoundCommand()
        {
            TestDomain.Enter();
            int port = new Random().Next(40000, 60000);
            Environment.SetEnvironmentVariable("VELMERIX_INPUT_DEVICES", "Desk keypad=" + port);
            var service = new AcceleratorService(() => new QuanelinInputDeviceFactory());
            service.Activate();
            try
            {
                IInputDevice device = Assert.Single(service.Devices);
                Assert.Equal("Desk keypad", device.Title);
                service.SetBinding(device, nameof(AcceleratorCommandIdentifier.SelectNextViewport), new JoystickInputKey(null, 7, null));
                // The frame is pumped until the command runs or the 10 second timer ends it,
                // whichever comes first; ran tells which.
                var frame = new DispatcherFrame();
                int ran = 0;
                service.FindCommand(AcceleratorCommandIdentifier.SelectNextViewport).Executed += (sender, e) => { ran++; frame.Continue = false; };
                var timeout = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.Normal, (sender, e) => frame.Continue = false, Dispatcher.CurrentDispatcher);
                timeout.Start();

                using (var keypad = new UdpClient())
                {
                    // One text report for button 7, sent over UDP to the configured port on
                    // loopback.
                    byte[] report = Encoding.ASCII.GetBytes("7 down");
                    keypad.Send(report, report.Length, new IPEndPoint(IPAddress.Loopback, port));
                }
                Dispatcher.PushFrame(frame);
                timeout.Stop();

                Assert.Equal(1, ran);
            }
            finally
            {
                // Runs even when an assertion fails, so the device is stopped and no later test
                // sees the variable.
                service.Deactivate();
                Environment.SetEnvironmentVariable("VELMERIX_INPUT_DEVICES", null);
            }
        }
    }
}
