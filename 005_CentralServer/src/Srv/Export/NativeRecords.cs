// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace Srv.Export
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CExportManagerItem
    {
        [FieldOffset(0)] public int type;
        [FieldOffset(4)] public uint id;
        [FieldOffset(8)] public char* path;
        [FieldOffset(12)] public char* title;
        [FieldOffset(16)] public char* description;
        [FieldOffset(24)] public double dateCreated;
        [FieldOffset(32)] public int status;
        [FieldOffset(40)] public ulong size;
        [FieldOffset(48)] public double completion;
    }
}
