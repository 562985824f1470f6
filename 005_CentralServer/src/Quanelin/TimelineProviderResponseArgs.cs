namespace Quanelin
{
    /// <summary>
    /// A timeline read answer: the data Module1.ReadTimelineData builds from the native response.
    /// </summary>
    public class TimelineProviderResponseArgs
    {
        public TimelineData Data { get; set; }
    }
}
