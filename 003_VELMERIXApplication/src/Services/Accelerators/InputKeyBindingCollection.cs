using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Services.Accelerators.InputDevices;

namespace VELMERIX.Application.Services.Accelerators
{
    /// <summary>
    /// The keys bound to commands, one key per command identifier. Keys are compared with Equals,
    /// so a key rebuilt from saved data finds the command it was bound to.
    /// </summary>
    public class InputKeyBindingCollection
    {
        private readonly Dictionary<string, IInputKey> _bindings = new Dictionary<string, IInputKey>();

        public IEnumerable<KeyValuePair<string, IInputKey>> Bindings => _bindings.ToList();

        /// <summary>
        /// Binds the key to the command, replacing the command's key; a null key unbinds it.
        /// </summary>
        public void SetBinding(string commandIdentifier, IInputKey key)
        {
            if (key == null)
            {
                _bindings.Remove(commandIdentifier);
                return;
            }

            _bindings[commandIdentifier] = key;
        }

        /// <summary>
        /// The key bound to the command; null if none.
        /// </summary>
        public IInputKey FindKey(string commandIdentifier)
        {
            return _bindings.TryGetValue(commandIdentifier, out IInputKey key) ? key : null;
        }

        /// <summary>
        /// The command the key is bound to; null if none.
        /// </summary>
        public string FindCommand(IInputKey key)
        {
            return _bindings.FirstOrDefault(b => b.Value.Equals(key)).Key;
        }
    }
}
