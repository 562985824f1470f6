/*
 * Flattens a tree model into a plain list box. The model is walked from its roots, and each
 * visible node is wrapped in a TreeNode with its depth and added to one private row collection
 * that serves as the base ItemsSource. Each row gets a TreeListViewItem container that builds its
 * own cells. Any change of the model, of a node's expanded state or of the columns clears the rows
 * and walks the whole tree again. Model updates may arrive on any thread and are moved to the
 * dispatcher first.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Controls
{
    /// <summary>
    /// A list that shows the nodes of an <see cref="ITreeModel"/> as rows, the children of
    /// expanded nodes indented under them, with the columns of View.
    /// </summary>
    public class TreeListView : ListBox
    {
        /// <summary>
        /// Hides ListBox.ItemsSource with a property of the same name that takes an ITreeModel,
        /// while the base property keeps holding the flat rows.
        /// </summary>
        public static new readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(ITreeModel), typeof(TreeListView), new FrameworkPropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(
            nameof(View), typeof(TreeListViewModelColumn), typeof(TreeListView), new FrameworkPropertyMetadata(null, OnViewChanged));

        /// <summary>
        /// The flattened rows in display order: the visible descendants of each expanded node
        /// follow it directly.
        /// </summary>
        private readonly ObservableCollection<TreeNode> _rows = new ObservableCollection<TreeNode>();

        public TreeListView()
        {
            // The base items source is set once, here, to the row collection and is never
            // replaced; Refresh only changes its content.
            base.ItemsSource = _rows;
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
        }

        public new ITreeModel ItemsSource
        {
            get { return (ITreeModel)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public TreeListViewModelColumn View
        {
            get { return (TreeListViewModelColumn)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// Reads the whole tree again: the root nodes, and below each expanded node its children.
        /// </summary>
        public void Refresh()
        {
            // Clearing first rebuilds every row and container, so the expanded state is read fresh
            // from the model. With no model the list stays empty.
            _rows.Clear();
            var model = ItemsSource;
            if (model != null)
                AddChildren(model, null, 0);
        }

        internal void SetIsExpanded(TreeNode node, bool isExpanded)
        {
            var model = ItemsSource;
            // A request for the state the model already holds changes nothing and causes no
            // rebuild.
            if (model == null || model.IsExpanded(node.Item) == isExpanded)
                return;
            model.SetIsExpanded(node.Item, isExpanded);
            // The rows are rebuilt, not patched, so the clicked row's container is replaced by a
            // new one that shows the new state.
            Refresh();
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // The base preparation runs first; Initialize then fills the container with the node's
            // expander and cells.
            base.PrepareContainerForItemOverride(element, item);
            ((TreeListViewItem)element).Initialize(this, (TreeNode)item);
        }

        /// <summary>
        /// Depth first: a node's row goes in before its children's rows, which get level + 1. A
        /// root is level 0, and a child of an expanded child of a root is level 2.
        /// </summary>
        private void AddChildren(ITreeModel model, object parent, int level)
        {
            foreach (var child in model.GetChildren(parent))
            {
                var hasChildren = model.HasChildren(child);
                // A node the model calls expanded but that has no children is treated as
                // collapsed, so there is no recursion for it.
                var isExpanded = hasChildren && model.IsExpanded(child);
                _rows.Add(new TreeNode(child, level, hasChildren, isExpanded));
                if (isExpanded)
                    AddChildren(model, child, level + 1);
            }
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (TreeListView)d;
            // The handler moves from the old model to the new one, so a replaced model no longer
            // refreshes this view.
            if (e.OldValue is ITreeModel oldModel)
                oldModel.ModelUpdated -= view.OnModelUpdated;
            if (e.NewValue is ITreeModel newModel)
                newModel.ModelUpdated += view.OnModelUpdated;
            view.Refresh();
        }

        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The rows lay out their cells from the columns when they are made.
            ((TreeListView)d).Refresh();
        }

        private void OnModelUpdated(object sender, EventArgs e)
        {
            // ModelUpdated may be raised off the UI thread. In that case the rows are rebuilt
            // later on the dispatcher, since the bound ObservableCollection must be changed on the
            // thread that owns the control.
            if (Dispatcher.CheckAccess())
                Refresh();
            else
                Dispatcher.BeginInvoke(new Action(Refresh));
        }
    }
}
