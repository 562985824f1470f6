// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace LicenseHelpers
{
    public partial struct CSimpleLicenseData
    {
        public struct CExtensionV2 { }
        public struct CExtensionV3 { }
    }
}
