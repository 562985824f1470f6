namespace ControlPanels.Managed
{
    /// <summary>
    /// Kind of a control panel item, as the panel record stores it (int at 28 of the item record).
    /// </summary>
    public enum ItemType
    {
    }

    /// <summary>
    /// What a pushed item value stands for.
    /// </summary>
    public enum ItemValueClass
    {
        EventState,
        EventPercentage,
        EventSwitch
    }

    /// <summary>
    /// Type of a pushed item value; ControlPanelItemValue reads the native value by it. A Number32
    /// value arrives in the 64-bit slot and is read as Int64.
    /// </summary>
    public enum ItemValueType
    {
        Int64,
        Double,
        String,
        Number32 = Int64
    }

    /// <summary>
    /// Kind of a control panel (int at 36 of the panel record).
    /// </summary>
    public enum PanelType
    {
    }
}
