/*
 * Declares an input device that has a Start method, raises key press, key release and axis change
 * events, and offers custom commands and default bindings. It also accepts command bindings and
 * converts its keys to and from DataContractsStorage.
 */
using System.Collections.Generic;
using Quanelin.Serialization;
using VELMERIX.Application.Services.Accelerators.InputDevices.Events;

namespace VELMERIX.Application.Services.Accelerators.InputDevices {
    public interface IInputDevice {

		event System.EventHandler<InputDeviceKeyEventArgs> KeyPressed;

		event System.EventHandler<InputDeviceAxisEventArgs> AxesChanged;

		event System.EventHandler<InputDeviceKeyEventArgs> KeyReleased;

		void Start();

		string Identifier { get; }

		string Title { get; }
		
		bool IsAvailable { get; }

		List<AcceleratorCommand> GetCustomCommands();

		InputKeyBindingCollection GetDefaultBindings();

		void SetCustomCommandBindings(InputKeyBindingCollection bindings);

		DataContractsStorage GetKeyPersistent(IInputKey key);

		IInputKey CreateKeyFromPersistent(DataContractsStorage storage);
	}
}
