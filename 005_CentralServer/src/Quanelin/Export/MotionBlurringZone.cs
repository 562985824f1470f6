namespace Quanelin.Export
{
    /// <summary>
    /// Zero disables blurring; the other values choose when it applies.
    /// </summary>
    public enum MotionBlurringZone
    {
        /// <summary>
        /// Don't blur motion zones.
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// All time required.
        /// </summary>
        Always = 1,
        /// <summary>
        /// Only when motion occurred.
        /// </summary>
        Motion = 2
    };
}
