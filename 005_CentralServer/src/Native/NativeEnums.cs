// Native enums of the C++ client library that the unsafe code passes by value or by pointer.
// Their values follow the managed enums the code casts them from.

/// <summary>Server role flags of CServer; values follow CentralServer.ServerRoles.</summary>
public enum tServerRoles
{
}

/// <summary>Configuration synchronisation mode of CServer; values follow CentralServer.ServerSyncMode.</summary>
public enum tServerSyncMode
{
}

/// <summary>NTP server configuration mode of CServer.</summary>
public enum tNTPServerConfigMode
{
}

/// <summary>Mode of a server-side service configuration (mDNS, NTP, syslog) in CServer.</summary>
public enum tServerConfigurationMode
{
}

/// <summary>Flags of a scheduled permission record.</summary>
public enum ScheduledPermissionFlag
{
}

public struct NetVersions
{
    /// <summary>.NET Framework 4.x versions; CentralServer.NetVersionData.Version passes its values unchanged.</summary>
    public enum Enum
    {
        V45 = 1,
        V451,
        V452,
        V46,
        V461,
        V462,
        V47,
        V471,
        V472,
        V48
    }
}
