namespace Garvanex
{
    /// <summary>
    /// Description of an icon: its id, display name, search keywords and whether the user may
    /// pick it.
    /// </summary>
    public class IconInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string[] Keywords { get; set; }

        public bool IsSelectable { get; set; }
    }
}
