namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// A placeholder of a text mask: the menu shows Title and inserts Mask, e.g. "$(Year)".
    /// </summary>
    public class MaskedItemPart : IMaskedItem
    {
        public MaskedItemPart(string title, string mask, string name)
        {
            Title = title;
            Mask = mask;
            Name = name;
        }

        public string Title { get; private set; }

        public string Mask { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
