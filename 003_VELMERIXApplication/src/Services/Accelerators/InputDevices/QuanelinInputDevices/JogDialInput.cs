/*
 * Represents one jog dial direction as a bindable input key. Equality and hashing go by direction,
 * so two inputs with the same direction match as the same binding.
 */
using VMS.Shared;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.QuanelinInputDevices
{
    public class JogDialInput : IJogDialInput, IInputKey, System.IEquatable<JogDialInput>
    {
        public JogDialInput(QuanelinInput.JogDialDirection direction)
        {
            Direction = direction;
        }

        public QuanelinInput.JogDialDirection Direction { get; set; }

        /// <summary>
        /// Gives a localized label for the two known directions and an empty string for any other
        /// value.
        /// </summary>
        public override string ToString()
        {
            if (Direction == QuanelinInput.JogDialDirection.Clockwise)
                return Properties.Resources.STR_InputDevice_JogDial_Clockwise;

            if (Direction == QuanelinInput.JogDialDirection.CounterClockwise)
                return Properties.Resources.STR_InputDevice_JogDial_CounterClockwise;

            return string.Empty;
        }

        public bool Equals(JogDialInput other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return this.Direction == other.Direction;
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a
        /// JogDialInput; only then are the directions compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((JogDialInput)obj);
        }

        /// <summary>
        /// Uses the enum value, so inputs that are equal by Direction always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Direction;
        }
    }
}
