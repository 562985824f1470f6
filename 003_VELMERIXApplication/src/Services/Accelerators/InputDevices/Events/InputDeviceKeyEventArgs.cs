using System;

namespace VELMERIX.Application.Services.Accelerators.InputDevices.Events
{
    /// <summary>
    ///     Event what is fire if one of InputDevices key is changed.
    /// </summary>
    public class InputDeviceKeyEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to Pressed; the release path sets Released after construction, so a new
        /// instance reads as a press unless changed.
        /// </summary>
        public KeyboardActionType KeyboardActionType { get; set; } = KeyboardActionType.Pressed;

        /// <summary>
        /// Action and InputText are left unset here and stay at their defaults when the device does
        /// not know the button.
        /// </summary>
        public InputDeviceKeyEventArgs(IInputDevice source, IInputKey key)
        {
            Source = source;
            Key = key;
        }

        /// <summary>
        ///     Source of event
        /// </summary>
        public IInputDevice Source { get; set; }
        /// <summary>
        ///     Key of <see cref="Source"/> what is changed.
        /// </summary>
        public IInputKey Key { get; set; }

        /// <summary>
        ///     Action assotiate with <see cref="Key"/>;
        /// </summary>
        public QuanelinInput.ButtonAction Action { get; set; }

        /// <summary>
        ///     Text assotiare with <see cref="Key"/>
        /// </summary>
        public string InputText { get; set; }

        /// <summary>
        ///     Was input <see cref="Key"/> handled by application?
        /// </summary>
        public bool Handled { get; set; }
    }
}
