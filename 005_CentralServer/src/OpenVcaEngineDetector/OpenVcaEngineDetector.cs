// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace OpenVcaEngineDetector
{
    public struct CVcaClassInfo { }
    public struct VcaClassInfos { }
}
