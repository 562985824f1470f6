/*
 * Jog dial rotation: Unknown 0, Clockwise 1, CounterClockwise 2.
 */
namespace QuanelinInput
{
    /// <summary>Jog dial Direction.</summary>
    public enum JogDialDirection
    {
        Unknown = 0,

        Clockwise = 1,

        CounterClockwise = 2
    };
}
