// Native enums of the C++ client library whose values follow the managed enums named beside them.

namespace CentralServer
{
    /// <summary>Resource type code of a native resource record; values follow ResourceType.</summary>
    public enum RESOURCE_TYPE
    {
    }

    /// <summary>Installation package code; values follow InstallationPackages.</summary>
    public enum InstallationPackageType
    {
    }

    /// <summary>System configuration flags of the native policies record; values follow SystemConfigurationFlags.</summary>
    public enum SystemConfigFlags
    {
    }
}
