namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// A line between groups of placeholders in the text mask menu.
    /// </summary>
    public class MaskedItemSeparator : IMaskedItem
    {
    }
}
