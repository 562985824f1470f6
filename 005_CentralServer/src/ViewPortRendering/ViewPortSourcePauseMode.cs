/*
 * View port source pause modes: Disabled 0, PauseDecoding 1, PauseSubscription 2.
 */
namespace ViewPortRendering
{
    public enum ViewPortSourcePauseMode
    {
        Disabled = 0,
        PauseDecoding,
        PauseSubscription,
    };
}
