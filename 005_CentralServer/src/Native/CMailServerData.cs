// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

/// <summary>
/// A mail server (64 bytes): the resource part, an int at 24, then the configuration from 28 in
/// the order CopyMailServerData copies it: address, port, user name, password (text and length),
/// security mode, sender, aggregation time and count.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe partial struct CMailServerData
{
    [StructLayout(LayoutKind.Explicit, Size = 36)]
    public unsafe struct CConfig
    {
        [FieldOffset(0)] public NativeLists.ComBstr serverAddress;
        [FieldOffset(4)] public int port;
        [FieldOffset(8)] public NativeLists.ComBstr username;
        [FieldOffset(12)] public CentralServer.CPassword password;
        [FieldOffset(20)] public CentralServer.MailServerSecurityMode useSSL;
        [FieldOffset(24)] public NativeLists.ComBstr senderEmail;
        [FieldOffset(28)] public int aggregationTime;
        [FieldOffset(32)] public int aggregationCount;
    }

    [FieldOffset(4)] public int Id;
    [FieldOffset(28)] public CMailServerData.CConfig Config;

    /// <summary>The resource part the record starts with (version, folder, title).</summary>
    public ref CentralServer.CResourceData GetResConstTitleStringsHeader()
    {
        fixed (CMailServerData* p = &this)
        {
            return ref *(CentralServer.CResourceData*)p;
        }
    }
}
