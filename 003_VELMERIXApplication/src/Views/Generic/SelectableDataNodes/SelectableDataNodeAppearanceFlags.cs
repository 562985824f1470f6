/*
 * Flags for node appearance; HideChildless uses bit 1, giving value 2.
 */
using System;

namespace VELMERIX.Application.Views.Generic.SelectableDataNodes
{
    [Flags]
    public enum SelectableDataNodeAppearanceFlags
    {
        None = 0,
        HideChildless = 1 << 1
    }
}
