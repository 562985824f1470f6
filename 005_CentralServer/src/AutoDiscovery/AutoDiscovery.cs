// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace AutoDiscovery
{
    public struct CChannel { }
    public struct CCredentials { }
    public struct CCredentialsArray { }
    public struct CDetectedDevice { }
    public struct CDetectedDeviceArray { }
    public struct CDetectedModel { }
    public partial struct CIpRangeArray
    {
        public struct CIPRange { }
    }
    public struct CPortArray { }
}
