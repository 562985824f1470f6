using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Accelerators.DataContracts;
using VELMERIX.Application.Services.Accelerators.InputDevices;
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Accelerators
{
    /// <summary>
    /// The accelerator commands and the keys bound to them. It takes the input devices from its
    /// factory on activation, gives each the bindings saved for it (or the device's defaults),
    /// and runs the command bound to each key a device reports pressed.
    /// </summary>
    public class AcceleratorService : PersistentDomainService
    {
        private readonly Func<IInputDeviceFactory> _createDeviceFactory;
        private readonly List<AcceleratorCommand> _commands = new List<AcceleratorCommand>();
        private readonly Dictionary<IInputDevice, InputKeyBindingCollection> _bindings = new Dictionary<IInputDevice, InputKeyBindingCollection>();

        /// <summary>
        /// The saved bindings of every device, also of those not attached in this run.
        /// </summary>
        private AcceleratorServiceDataContract _data = new AcceleratorServiceDataContract();
        private IInputDeviceFactory _deviceFactory;

        public AcceleratorService(Func<IInputDeviceFactory> createDeviceFactory)
        {
            _createDeviceFactory = createDeviceFactory;

            foreach (AcceleratorCommandIdentifier identifier in Enum.GetValues(typeof(AcceleratorCommandIdentifier)))
            {
                string name = identifier.ToString();
                _commands.Add(new AcceleratorCommand(name, Properties.Resources.ResourceManager.GetString("AcceleratorCommand_" + name) ?? name, string.Empty, AcceleratorCommandGroup.None, (int)identifier));
            }
        }

        /// <summary>
        /// The shared commands and those the attached devices add.
        /// </summary>
        public IEnumerable<AcceleratorCommand> Commands => _commands.ToList();

        public IEnumerable<IInputDevice> Devices => _bindings.Keys.ToList();

        public AcceleratorCommand FindCommand(string identifier)
        {
            return _commands.FirstOrDefault(c => c.Identifier == identifier);
        }

        public AcceleratorCommand FindCommand(AcceleratorCommandIdentifier identifier)
        {
            return FindCommand(identifier.ToString());
        }

        public InputKeyBindingCollection GetBindings(IInputDevice device)
        {
            return _bindings.TryGetValue(device, out InputKeyBindingCollection bindings) ? bindings : null;
        }

        /// <summary>
        /// Binds the device's key to the command (a null key unbinds it) and saves the device's
        /// bindings.
        /// </summary>
        public void SetBinding(IInputDevice device, string commandIdentifier, IInputKey key)
        {
            InputKeyBindingCollection bindings = _bindings[device];
            bindings.SetBinding(commandIdentifier, key);
            device.SetCustomCommandBindings(bindings);
            SaveBindings(device, bindings);
            OnPersistentDataChanged();
        }

        public override void Activate()
        {
            base.Activate();

            _deviceFactory = _createDeviceFactory?.Invoke();
            foreach (IInputDevice device in _deviceFactory?.GetDevices() ?? Enumerable.Empty<IInputDevice>())
            {
                InputKeyBindingCollection bindings = LoadBindings(device);
                if (bindings == null)
                {
                    // A copy, so the user's changes leave the device's defaults as they are.
                    bindings = new InputKeyBindingCollection();
                    foreach (KeyValuePair<string, IInputKey> binding in device.GetDefaultBindings().Bindings)
                    {
                        bindings.SetBinding(binding.Key, binding.Value);
                    }
                }
                _bindings.Add(device, bindings);
                _commands.AddRange(device.GetCustomCommands());
                device.SetCustomCommandBindings(bindings);
                device.KeyPressed += OnDeviceKeyPressed;
                device.Start();
            }
        }

        public override void Deactivate()
        {
            foreach (IInputDevice device in _bindings.Keys)
            {
                device.KeyPressed -= OnDeviceKeyPressed;
                _commands.RemoveAll(c => device.GetCustomCommands().Contains(c));
            }

            _bindings.Clear();
            (_deviceFactory as IDisposable).SafeDispose();
            _deviceFactory = null;

            base.Deactivate();
        }

        protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
        {
            DataContractsStorage storage = new DataContractsStorage();
            if (groups.HasFlag(PersistentDataGroup.Settings))
            {
                storage.Add(_data);
            }

            return storage;
        }

        protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
        {
            AcceleratorServiceDataContract data = storage.Get<AcceleratorServiceDataContract>();
            if (data == null || !groups.HasFlag(PersistentDataGroup.Settings))
            {
                return;
            }

            _data = data;
        }

        /// <summary>
        /// The key runs the command it is bound to on its device; a key bound to nothing is left
        /// unhandled.
        /// </summary>
        private void OnDeviceKeyPressed(object sender, InputDeviceKeyEventArgs e)
        {
            InputKeyBindingCollection bindings = GetBindings(e.Source);
            string commandIdentifier = bindings?.FindCommand(e.Key);
            AcceleratorCommand command = commandIdentifier != null ? FindCommand(commandIdentifier) : null;
            if (command == null)
            {
                return;
            }

            command.Execute();
            e.Handled = true;
        }

        /// <summary>
        /// Null when nothing is saved for the device, so it keeps its defaults.
        /// </summary>
        private InputKeyBindingCollection LoadBindings(IInputDevice device)
        {
            AcceleratorServiceDataContract.DeviceDataContract saved = _data.Devices.FirstOrDefault(d => d.Identifier == device.Identifier);
            if (saved == null)
            {
                return null;
            }

            var bindings = new InputKeyBindingCollection();
            foreach (AcceleratorServiceDataContract.KeyBindingDataContract binding in saved.Bindings)
            {
                bindings.SetBinding(binding.CommandIdentifier, device.CreateKeyFromPersistent(binding.Key));
            }

            return bindings;
        }

        private void SaveBindings(IInputDevice device, InputKeyBindingCollection bindings)
        {
            _data.Devices.RemoveAll(d => d.Identifier == device.Identifier);
            _data.Devices.Add(new AcceleratorServiceDataContract.DeviceDataContract
            {
                Identifier = device.Identifier,
                Bindings = bindings.Bindings.Select(b => new AcceleratorServiceDataContract.KeyBindingDataContract
                {
                    CommandIdentifier = b.Key,
                    Key = device.GetKeyPersistent(b.Value)
                }).ToList()
            });
        }
    }
}
