using System.Drawing;

namespace ControlPanel.Common.Interface
{
    /// <summary>
    /// Gives the picture of an icon a view item names.
    /// </summary>
    public interface IIconLoader
    {
        Bitmap LoadIcon(string icon);
    }
}
