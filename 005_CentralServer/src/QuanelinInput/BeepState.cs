/*
 * Buzzer states: Unsupported is -1 and Unknown 0, then On 1, Off 2 and Periodic 3.
 */
namespace QuanelinInput
{
    /// <summary>Buzzer State.</summary> 
    public enum BeepState
    {
        Unsupported = -1,

        Unknown = 0,

        On,

        Off,

        Periodic
    };
}
