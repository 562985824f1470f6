// Native records of the C++ client library whose fields the managed wrappers read by name.
// Fields follow the order of the C++ record as the wrappers read it; pointers are 4 bytes (x86).
using System.Runtime.InteropServices;

namespace DataSources
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct CDataSourceStatus
    {
        public double dtLastDataReceivingTime;
    }
}
