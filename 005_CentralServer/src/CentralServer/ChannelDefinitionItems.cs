namespace CentralServer
{
    /// <summary>
    /// VCA counter a channel offers, by title and id.
    /// </summary>
    public class ChannelVcaCounter : TitleIdPair
    {
    }

    /// <summary>
    /// Event a channel can raise, by title and id.
    /// </summary>
    public class ChannelEventDef : TitleIdPair
    {
    }

    /// <summary>
    /// Mode a digital input supports, by title and id.
    /// </summary>
    public class DigitalInputMode : TitleIdPair
    {
    }

    /// <summary>
    /// Mode a digital output supports, by title and id.
    /// </summary>
    public class DigitalOutputMode : TitleIdPair
    {
    }
}
