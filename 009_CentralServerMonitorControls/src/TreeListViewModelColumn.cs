using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The columns of a <see cref="TreeListView"/>, left to right.
    /// </summary>
    [ContentProperty(nameof(Columns))]
    public class TreeListViewModelColumn
    {
        public TreeListViewModelColumn()
        {
            Columns = new Collection<TreeListViewItemColumn>();
        }

        public Collection<TreeListViewItemColumn> Columns { get; private set; }
    }
}
