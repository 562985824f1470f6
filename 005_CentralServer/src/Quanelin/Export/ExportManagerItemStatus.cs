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
    }
}
