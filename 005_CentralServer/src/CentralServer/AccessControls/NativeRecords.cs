// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace CentralServer.AccessControls
{
    public unsafe partial struct CAccessControlStatusData
    {
        [StructLayout(LayoutKind.Explicit)]
        public unsafe partial struct CDescription
        {
            [FieldOffset(0)] public int nId;
            [FieldOffset(4)] public char* sTitle;
            [FieldOffset(8)] public char* sInternalId;
            [FieldOffset(12)] public int nBitIndex;
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CAccessControlStatusValue
    {
        [FieldOffset(0)] public int nId;
        [FieldOffset(8)] public ulong qwStatusBits;
        [FieldOffset(16)] public double dTime;
    }
}
