// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CEventData
{
    [FieldOffset(4)] public int Id;
    [FieldOffset(24)] public int SourceId;
    [FieldOffset(28)] public CentralServer.EventTypes EventType;
    [FieldOffset(32)] public int ParameterId;
    [FieldOffset(40)] public NativeLists.StringRef Params;

    /// <summary>The resource part the record starts with (version, folder, title).</summary>
    public ref CentralServer.CResourceData GetResConstTitleStringsHeader()
    {
        fixed (CEventData* p = &this)
        {
            return ref *(CentralServer.CResourceData*)p;
        }
    }
}
