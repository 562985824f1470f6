/*
 * Player notification bits; they are declared out of order, but 1, 2 and 4 are distinct.
 */
using System;

namespace Quanelin
{
    [Flags]
    public enum InvestigationPlayerFlags
    {
        None = 0,
        WatermarkFailure = 0x04,

        StreamStart = 0x01,
        StreamEnd = 0x02,
    }
}
