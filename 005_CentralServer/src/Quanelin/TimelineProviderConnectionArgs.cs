namespace Quanelin
{
    /// <summary>
    /// Connection state of a timeline provider; Error is the native connection result.
    /// </summary>
    public class TimelineProviderConnectionArgs
    {
        public bool Connected { get; set; }

        public int Error { get; set; }
    }
}
