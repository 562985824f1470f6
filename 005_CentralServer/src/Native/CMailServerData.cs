// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CMailServerData
{
    public unsafe struct CConfig
    {
        public NativeLists.ComBstr serverAddress;
        public int port;
        public CentralServer.MailServerSecurityMode useSSL;
        public NativeLists.ComBstr username;
        public CentralServer.CPassword password;
        public NativeLists.ComBstr senderEmail;
        public int aggregationTime;
        public int aggregationCount;
    }

    [FieldOffset(0)] public CMailServerData.CConfig Config;
    [FieldOffset(36)] public int Id;
}
