/*
 * Keyboard action kinds, with zero reserved for Unknown.
 */
namespace VELMERIX.Application.Services.Accelerators.InputDevices.Events
{
    public enum KeyboardActionType
    {
        Unknown = 0,
        Pressed = 1,
        Released = 2
    }
}
