namespace VELMERIX.Controls.TimelineControls
{
    /// <summary>
    /// The kinds of intervals the timeline draws.
    /// </summary>
    public enum TimelineItemType
    {
        Archive,
        Video,
        Recording,
        Motion,
        Alert
    }
}
