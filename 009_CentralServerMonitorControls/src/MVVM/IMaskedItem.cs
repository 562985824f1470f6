namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// An entry of the menu that inserts placeholders into a text mask: a part or a separator.
    /// </summary>
    public interface IMaskedItem
    {
    }
}
