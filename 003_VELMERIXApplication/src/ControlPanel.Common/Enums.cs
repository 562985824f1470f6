namespace ControlPanel.Common.Enums
{
    /// <summary>
    /// The unit a view item shows its values in; None shows them as they come.
    /// </summary>
    public enum MeasurementUnitType
    {
        None,
        Percent
    }

    /// <summary>
    /// The kind of view item a panel's settings hold.
    /// </summary>
    public enum ViewItemType
    {
        List,
        Tile
    }
}
