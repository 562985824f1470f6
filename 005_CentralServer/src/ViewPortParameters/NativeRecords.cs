// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace ViewPortParameters
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDigitalPtzPosition
    {
        [FieldOffset(0)] public double Pan;
        [FieldOffset(8)] public double Tilt;
        [FieldOffset(16)] public double Zoom;
        [FieldOffset(24)] public int Mode;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CDigitalPtzPreset
    {
        [FieldOffset(0)] public ViewPortParameters.CDigitalPtzPosition Position;
        [FieldOffset(32)] public char* sId;
        [FieldOffset(36)] public char* sTitle;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CNotificationSettings
    {
        [FieldOffset(0)] public int Enabled;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct CNotificationSettings2
    {
        [FieldOffset(0)] public byte IsDefaultAppearanceUsed;
        [FieldOffset(8)] public double X;
        [FieldOffset(16)] public double Y;
        [FieldOffset(24)] public double Width;
        [FieldOffset(32)] public double Height;
        [FieldOffset(40)] public double Scaling;
    }
}
