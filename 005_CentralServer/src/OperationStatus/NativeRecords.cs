// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace OperationStatus
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CloudOperationData
    {
        [FieldOffset(0)] public int nOperation;
        [FieldOffset(4)] public int nError;
        [FieldOffset(8)] public double dTime;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct ExternalAuditOperationData
    {
        [FieldOffset(0)] public int nOperation;
        [FieldOffset(4)] public int nResult;
        [FieldOffset(8)] public double dTime;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct OperationStatusEntry
    {
        [FieldOffset(0)] public int eOperation;
        [FieldOffset(4)] public int nResult;
        [FieldOffset(8)] public double dTime;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct VaHistoryOperationData
    {
        [FieldOffset(0)] public int nOperation;
        [FieldOffset(4)] public int nResult;
        [FieldOffset(8)] public double dTime;
    }
}
