// Native records of the C++ client library, declared for the unsafe code that holds them by pointer.
// Records that the code reads by field carry those fields at the offsets the code uses (x86).

namespace std
{
    public struct NativeWillData { }
    public struct NodeAllocator { }
    public struct NodeIterator { }
    public struct NodeList { }
    public struct NodeTree { }
    public struct NodeTreeScope { }
    public struct OptionalCloudConnectionData { }
    public struct OptionalWillHolder { }
    public struct TreeNode { }
    public struct ValuePair { }
    public struct _Not_a_node_tag { }
    public struct OptionalBookmarkState { }
    public struct OptionalSeverity { }
    public struct OptionalAnalyticsStatus { }
}
