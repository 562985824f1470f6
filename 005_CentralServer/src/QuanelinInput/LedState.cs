/*
 * LED states: Unsupported -1, Unknown 0, On 1, Off 2, Flash 3.
 */
namespace QuanelinInput
{
    /// <summary>LED State.</summary> 
    public enum LedState
    {
        Unsupported = -1,

        Unknown = 0,

        On = 1,

        Off = 2,

        Flash = 3
    };
}
