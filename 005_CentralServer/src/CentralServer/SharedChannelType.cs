namespace CentralServer
{
    /// <summary>
    /// Type of a shared channel as its native record stores it; Type reads it back as
    /// SharedChannelTypes, so the values are those.
    /// </summary>
    public enum SharedChannelType
    {
        TT_YouTube = (int)SharedChannelTypes.Youtube,
        TT_Wowza = (int)SharedChannelTypes.Wowza,
        TT_GenericRTMP = (int)SharedChannelTypes.GenericRtmp,
    }
}
