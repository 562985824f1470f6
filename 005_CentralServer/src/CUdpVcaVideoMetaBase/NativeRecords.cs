// Native records of the C++ client library whose fields the managed wrappers read by name.
// Fields follow the order of the C++ record as the wrappers read it; pointers are 4 bytes (x86).
using System.Runtime.InteropServices;

namespace CUdpVcaVideoMetaBase
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CounterNative
    {
        public double Time;
        public char* Name;
        public int Value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct EventNative
    {
        public double Time;
        public char* Type;
        public char* RuleName;
        public char* Zones;
        public char* ObjectClasses;
        public char* Description;
    }
}
