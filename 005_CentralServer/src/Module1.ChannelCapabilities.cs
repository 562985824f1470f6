// Stands in for the capability queries of the native channel library's capabilities handler
// (the wrapper a Quanelin.Channel reads them through): the server stand-in reports no channel
// capabilities, presets or tours.
internal partial class Module1
{
    /// <summary>No capability has been reported: None.</summary>
    internal static unsafe Quanelin.ChannelCapabilities GetReportedCapabilities(Srv.CChannelCapabilitiesChangedHandlerWrapper* wrapper)
    {
        return Quanelin.ChannelCapabilities.None;
    }

    /// <summary>No preset has been reported: an empty list.</summary>
    internal static unsafe Quanelin.Preset[] GetReportedPresets(Srv.CChannelCapabilitiesChangedHandlerWrapper* wrapper)
    {
        return new Quanelin.Preset[0];
    }

    /// <summary>No tour has been reported: an empty list.</summary>
    internal static unsafe Quanelin.Tour[] GetReportedTours(Srv.CChannelCapabilitiesChangedHandlerWrapper* wrapper)
    {
        return new Quanelin.Tour[0];
    }
}
