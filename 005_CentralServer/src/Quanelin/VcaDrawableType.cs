/*
 * Bits that select which VCA items to draw, combinable with |, with Default as a preset union.
 */
using System;

namespace Quanelin
{
    [Flags]
    public enum VcaDrawableType
    {
        None = 0,
        Zone = 0x01,
        Counter = 0x02,
        Blob = 0x04,
        CalibrationHorizon = 0x08,
        CalibrationSolidGrid = 0x10,
        SystemMessage = 0x20,
        Object = 0x40,
        NonAlarmedObject = 0x80,    //  Non Alarmed Object
        Speed = 0x100,
        Height = 0x200,
        Area = 0x400,
        Class = 0x800,
        Identifier = 0x1000,
        Value = 0x2000,

        /// <summary>
        /// 0x3FC3: every bit except Blob, the two calibration items and SystemMessage (0x3C
        /// together).
        /// </summary>
        Default = Zone | Counter | Object | NonAlarmedObject | Speed | Height | Area | Class | Identifier | Value
    }
}
