// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace NativeLists
{
    public unsafe partial struct AuditPolicyBlock
    {
        [StructLayout(LayoutKind.Explicit)]
        public unsafe partial struct CPair
        {
            [FieldOffset(0)] public int second;
        }
    }

    public unsafe partial struct NodeList
    {
        [StructLayout(LayoutKind.Explicit)]
        public unsafe partial struct CNode
        {
            [FieldOffset(0)] public char* m_V;
            [FieldOffset(4)] public int m_K;
        }
    }
}
