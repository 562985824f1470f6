/*
 * Mouse buttons as distinct bits: Left 1, Right 2, Middle 4, and None 0.
 */
namespace Quanelin.DesktopInputs
{
    public enum MouseButton
    {
        None   = 0,
        Left   = 0x01,
        Right  = 0x02,
        Middle = 0x04,
    }
}
