/*
 * Persistence flags combined bitwise: Sources is 1, SaveLastActivatedPresets is 2, and both
 * together make 3.
 */
using System;

namespace VELMERIX.Application.Views.Layouts
{
    [Flags]
    public enum LayoutPersistentFlags
    {
        None = 0,
        Sources = 1 << 0,
        SaveLastActivatedPresets = 1 << 1
    }
}
