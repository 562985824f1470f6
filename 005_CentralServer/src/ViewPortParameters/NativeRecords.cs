// Native records of the C++ client library whose fields the managed wrappers read by name.
// Fields follow the order of the C++ record as the wrappers read it; pointers are 4 bytes (x86).
using System.Runtime.InteropServices;

namespace ViewPortParameters
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CDigitalPtzPosition
    {
        public double Pan;
        public double Tilt;
        public double Zoom;
        public int Mode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CDigitalPtzPreset
    {
        public ViewPortParameters.CDigitalPtzPosition Position;
        public char* sId;
        public char* sTitle;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CNotificationSettings
    {
        public int Enabled;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CNotificationSettings2
    {
        public byte IsDefaultAppearanceUsed;
        public double X;
        public double Y;
        public double Width;
        public double Height;
        public double Scaling;
    }
}
