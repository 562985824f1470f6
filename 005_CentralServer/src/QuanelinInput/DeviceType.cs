/*
 * Input device kinds; the DirectInput members run from 1 to 6.
 */
namespace QuanelinInput
{
    /// <summary>Device Types. </summary>
    public enum DeviceType
    {
        Unknown,

        DirectInputJoystick,

        DirectInputMouse,

        DirectInputKeyboard,

        DirectInputGamepad,

        DirectInputDriving,

        DirectInputOther,

        /// <summary>
        /// Serial devices restart at 10, so 7 to 9 are unnamed; SerialKeyboard is 11 and Other is
        /// 12.
        /// </summary>
        SerialJoystick = 10,

        SerialKeyboard,

        Other
    };
}
