/*
 * One modifier mask holds keyboard keys in bits 1 to 8 and mouse buttons in 0x10 to 0x40.
 */
using System;

namespace Quanelin.DesktopInputs
{
    [Flags]
    public enum InputModifiers
    {
        None = 0,
        CapsLock = 1,
        Shift = 2,
        Control = 4,
        Alt = 8,
        LeftMouseButton = 0x10,
        MiddleMouseButton = 0x20,
        RightMouseButton = 0x40,
    }
}
