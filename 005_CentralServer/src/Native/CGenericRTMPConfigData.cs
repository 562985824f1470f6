// The generic RTMP configuration record (x86 layout), as GenericRtmpConfig reads it.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe partial struct CGenericRTMPConfigData
{
    [FieldOffset(0)] public char* Url;
    [FieldOffset(4)] public int EnableAudio;
    [FieldOffset(8)] public char* UserName;
    [FieldOffset(12)] public char* Password;
}
