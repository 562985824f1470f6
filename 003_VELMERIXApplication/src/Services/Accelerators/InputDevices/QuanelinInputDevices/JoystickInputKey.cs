/*
 * Models a device button with the buttons held alongside it, as a key bindings can match. Equality
 * compares the button and the held buttons, so a key rebuilt from saved data matches the bound
 * one. The display text wraps the title once per held button.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices
{
    /// <summary>
    /// A device button with the buttons held with it. Equality uses the button and the held
    /// buttons (in any order), not the title.
    /// </summary>
    public class JoystickInputKey : IInputKey, System.IEquatable<JoystickInputKey>
    {
        public JoystickInputKey(string title, int inputKey, List<int> modifiers)
        {
            Title = title;
            InputKey = inputKey;
            // A null list becomes empty, so Equals and ToString need no null checks.
            InputModifiers = modifiers ?? new List<int>();
        }

        public string Title { get; }

        public int InputKey { get; }

        public List<int> InputModifiers { get; }

        public override string ToString()
        {
            string key = string.Format(Properties.Resources.STR_JoystickInputKey_Format, Title ?? InputKey.ToString());
            foreach (int modifier in InputModifiers)
            {
                // Each held button wraps the text so far, so with held buttons [2, 5], button 5
                // ends up outermost.
                key = string.Format(Properties.Resources.STR_JoystickInputKeyModifier_Format, modifier, key);
            }

            return key;
        }

        public bool Equals(JoystickInputKey other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            // Same button, same count, and each of this key's held buttons is present in the
            // other, so [2, 5] equals [5, 2].
            return InputKey == other.InputKey
                && InputModifiers.Count == other.InputModifiers.Count
                && !InputModifiers.Except(other.InputModifiers).Any();
        }

        public override bool Equals(object obj)
        {
            return obj is JoystickInputKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            return InputKey;
        }
    }
}
