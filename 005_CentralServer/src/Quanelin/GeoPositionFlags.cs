/*
 * Geo position field bits; there is no None member, so 0 is unnamed.
 */
using System;

namespace Quanelin
{
    [Flags]
    public enum GeoPositionFlags
    {
        Position = 0x01,
        Altitude = 0x02,
        Heading = 0x04,
    }   //  GeoPositionFlags
}
