/*
 * Key input flags; ExtendedKey is the only bit beyond None.
 */
using System;

namespace Quanelin.DesktopInputs
{
    [Flags]
    public enum InputKeyFlags
    {
        None = 0,
        ExtendedKey = 0x01
    }
}
