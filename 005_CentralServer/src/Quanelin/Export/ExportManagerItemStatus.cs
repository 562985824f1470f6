namespace Quanelin.Export
{
    /// <summary>
    /// Completed is 0 and Pending is 1.
    /// </summary>
    public enum ExportManagerItemStatus
    {
        Pending = 1,
        Completed = 0,
        PartiallyCompleted = 21102603,

        /// <summary>
        /// Names the application's library uses for the same states.
        /// </summary>
        None = Completed,
        Done = Completed,
        DoneWithWarning = PartiallyCompleted,
    }
}
