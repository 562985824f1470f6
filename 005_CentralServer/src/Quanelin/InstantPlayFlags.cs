/*
 * Instant play options: AutoStart is bit 1, and StrictInterval is bit 2.
 */
using System;

namespace Quanelin
{
    [Flags]
    public enum InstantPlayFlags
    {
        None = 0,
        AutoStart = 0x01,
        StrictInterval = 0x02
    }
}
