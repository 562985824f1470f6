/*
 * Window service message kinds with explicit values that skip 2 and 6 through 9.
 */
namespace VELMERIX.Application.Services.Windows
{
    public enum WindowServiceMessageType
    {
        CommonMessage = 0,
        CloseWindow = 1,
        FullScreen = 3,
        ExclusiveMode = 4,
        NormalMode = 5,
        Exception = 10
    }
}
