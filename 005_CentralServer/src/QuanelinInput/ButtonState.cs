/*
 * Button states: Unknown 0, Up 1, Down 2, Middle 3.
 */
namespace QuanelinInput
{
    /// <summary>Button State.</summary> 
    public enum ButtonState
    {
        Unknown = 0,

        Up = 1,

        Down = 2,

        Middle = 3
    };
}
