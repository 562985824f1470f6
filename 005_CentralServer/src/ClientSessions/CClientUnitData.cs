// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace ClientSessions
{
    [StructLayout(LayoutKind.Explicit, Size = 36)]
    public unsafe partial struct CClientUnitData
    {
        [FieldOffset(4)] public int m_Id;
        [FieldOffset(8)] public int ResourceVersion;
        [FieldOffset(12)] public int FolderId;
        [FieldOffset(16)] public char* Title;
        [FieldOffset(20)] public int ResourceType;
        [FieldOffset(24)] public int ChangeType;
        [FieldOffset(28)] public CentralServer.ClientUnitType m_UnitType;
        [FieldOffset(32)] public char* m_szConfiguration;
    }
}
