/*
 * Video wall command flags; only LayoutSequenceIsRunning (bit 1) is defined.
 */
using System;

using Quanelin;

namespace Quanelin.DomainResources
{
    [Flags]
    public enum VideoWallCommandFlags
    {
        LayoutSequenceIsRunning = 0x01,
    }
}
