using System.Windows;
using System.Windows.Markup;

namespace VELMERIX.Controls
{
    /// <summary>
    /// A column of a <see cref="TreeListView"/>: its width, which may be a star size, and the
    /// template of its cells.
    /// </summary>
    [ContentProperty(nameof(CellTemplate))]
    public class TreeListViewItemColumn
    {
        public TreeListViewItemColumn()
        {
            Width = new GridLength(1, GridUnitType.Star);
        }

        public GridLength Width { get; set; }

        public double MinWidth { get; set; }

        public DataTemplate CellTemplate { get; set; }
    }
}
