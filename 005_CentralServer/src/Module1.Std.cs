using System;

/// <summary>
/// The std::optional accessors the records use: an optional holds its value first and the
/// "has value" byte right after it; value() hands out the value's address and throws when the
/// optional is empty (std::bad_optional_access).
/// </summary>
internal partial class Module1
{
    private static unsafe void* OptionalValue(void* optional, int flagOffset)
    {
        if (*((byte*)optional + flagOffset) == 0)
        {
            throw new InvalidOperationException("bad optional access");
        }
        return optional;
    }

    /// <summary>An optional bookmark state: the value, then its flag at 4.</summary>
    internal static unsafe int* GetOptionalBookmarkState(std.OptionalBookmarkState* optional)
    {
        return (int*)OptionalValue(optional, 4);
    }

    /// <summary>An optional severity: the value, then its flag at 4.</summary>
    internal static unsafe int* GetOptionalSeverity(std.OptionalSeverity* optional)
    {
        return (int*)OptionalValue(optional, 4);
    }

    /// <summary>An optional MQTT will (16 bytes), then its flag at 16.</summary>
    internal static unsafe CentralServer.CMqttClientData.CWill* GetOptionalMqttWill(std.NativeWillData* optional)
    {
        return (CentralServer.CMqttClientData.CWill*)OptionalValue(optional, 16);
    }
}
