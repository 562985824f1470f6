/*
 * Exposes a settable InputModifiers mask for a mouse input.
 */
using Quanelin;

namespace Quanelin.DesktopInputs
{
    public interface IInputMouseModifiers
    {
        InputModifiers Modifiers { get; set; }
    }
}
