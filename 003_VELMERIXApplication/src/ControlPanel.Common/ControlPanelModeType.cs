namespace ControlPanel.Common
{
    /// <summary>
    /// How a control panel shows its view items: as a list of rows or as tiles on a grid.
    /// </summary>
    public enum ControlPanelModeType
    {
        List,
        Tiles
    }
}
