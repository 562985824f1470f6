/*
 * A list box item that builds its own content in code when its owner prepares it. That content is
 * a grid whose first, auto-sized column holds an expand toggle, followed by one column and one
 * presenter for each column of the owner's View. A click on the toggle goes back to the owning
 * TreeListView, which changes the model and rebuilds every row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VELMERIX.Controls
{
    /// <summary>
    /// A row of a <see cref="TreeListView"/>: the expander, indented by the node's depth, and a
    /// cell for each column of the view, with the node's item as data context.
    /// </summary>
    public class TreeListViewItem : ListBoxItem
    {
        /// <summary>
        /// Both the size of the toggle and the indent per level. For example, a node at level 2
        /// starts 32 units to the right.
        /// </summary>
        private const double Indent = 16;

        public static readonly DependencyProperty ItemsBindingProperty = DependencyProperty.Register(
            nameof(ItemsBinding), typeof(TreeNode), typeof(TreeListViewItem), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty GridProperty = DependencyProperty.Register(
            nameof(Grid), typeof(Grid), typeof(TreeListViewItem), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The node the row shows.
        /// </summary>
        public TreeNode ItemsBinding
        {
            get { return (TreeNode)GetValue(ItemsBindingProperty); }
            private set { SetValue(ItemsBindingProperty, value); }
        }

        /// <summary>
        /// The grid that holds the row's cells.
        /// </summary>
        public Grid Grid
        {
            get { return (Grid)GetValue(GridProperty); }
            private set { SetValue(GridProperty, value); }
        }

        internal void Initialize(TreeListView owner, TreeNode node)
        {
            ItemsBinding = node;
            // Cells and bindings in the row see the model item itself, while the TreeNode stays
            // reachable through ItemsBinding.
            DataContext = node.Item;

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            // This first column sizes to fit the toggle together with its left margin.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // Leaf rows keep a hidden toggle rather than a collapsed one, so it still takes its
            // space and their cells line up with siblings that do have a toggle.
            var expander = new ToggleButton
            {
                Width = Indent,
                Height = Indent,
                Content = node.IsExpanded ? "-" : "+",
                IsChecked = node.IsExpanded,
                Margin = new Thickness(node.Level * Indent, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
                Visibility = node.HasChildren ? Visibility.Visible : Visibility.Hidden
            };
            // The click has already flipped IsChecked, so its new value is the requested state,
            // which the owner passes on to the model.
            expander.Click += (sender, e) => owner.SetIsExpanded(node, expander.IsChecked == true);
            grid.Children.Add(expander);

            // The columns are read only here. A later change to View shows up only because the
            // owner then rebuilds all rows.
            var view = owner.View;
            if (view != null)
            {
                foreach (var column in view.Columns)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = column.Width, MinWidth = column.MinWidth });
                    var cell = new ContentPresenter { Content = node.Item, ContentTemplate = column.CellTemplate };
                    // Each cell takes the column just added, so cells sit in View's order starting
                    // at column 1, after the toggle.
                    Grid.SetColumn(cell, grid.ColumnDefinitions.Count - 1);
                    grid.Children.Add(cell);
                }
            }

            Grid = grid;
            Content = grid;
        }
    }
}
