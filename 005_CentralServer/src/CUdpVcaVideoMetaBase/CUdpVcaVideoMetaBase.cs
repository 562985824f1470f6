// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).
using System.Runtime.InteropServices;

namespace CUdpVcaVideoMetaBase
{
    /// <summary>
    /// A VCA object in the provider's object list, its fields in the order VcaObject names them
    /// (as the counter and event records are laid out).
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct ObjectNative
    {
        [FieldOffset(0)] public int Identifier;
        [FieldOffset(8)] public double Time;
        [FieldOffset(16)] public char* ClassName;
        [FieldOffset(20)] public char* Value;
        [FieldOffset(24)] public char* Attributes;
        [FieldOffset(28)] public char* Description;
    }
}
