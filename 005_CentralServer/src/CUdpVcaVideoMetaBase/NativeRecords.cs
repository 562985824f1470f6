// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace CUdpVcaVideoMetaBase
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CounterNative
    {
        [FieldOffset(0)] public double Time;
        [FieldOffset(12)] public char* Name;
        [FieldOffset(16)] public int Value;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct EventNative
    {
        [FieldOffset(0)] public double Time;
        [FieldOffset(8)] public char* Type;
        [FieldOffset(12)] public char* RuleName;
        [FieldOffset(16)] public char* Zones;
        [FieldOffset(20)] public char* ObjectClasses;
        [FieldOffset(24)] public char* Description;
    }
}
