// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public unsafe partial struct CDeviceDigitalOutputStateData
{
    [FieldOffset(0)] public char* id;
    [FieldOffset(4)] public CentralServer.DeviceDigitalOutputState.States state;
}
