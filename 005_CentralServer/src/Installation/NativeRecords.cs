// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace Installation
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CServerStatusData
    {
        [FieldOffset(0)] public int m_nObjectId;
        [FieldOffset(4)] public int m_ConnectionCode;
        [FieldOffset(8)] public int m_nProductVersionMinor;
        [FieldOffset(12)] public int m_nProductVersionMajor;
        [FieldOffset(16)] public int m_nTargetVersionMinor;
        [FieldOffset(20)] public int m_nTargetVersionMajor;
        [FieldOffset(24)] public int m_nArchitecture;
        [FieldOffset(28)] public int m_nState;
        [FieldOffset(32)] public int m_nStateResult;
        [FieldOffset(36)] public int m_nProgress;
        [FieldOffset(40)] public int m_nRemoteResultCode;
        [FieldOffset(44)] public char* m_pstrRemoteMessageText;
    }
}
