/*
 * Settable mouse position as Left and Top double coordinates.
 */
using System.Windows;
namespace Quanelin.DesktopInputs
{
    public interface IInputMousePosition
    {
        double Left { get; set; }
        double Top { get; set; }
    }
}
