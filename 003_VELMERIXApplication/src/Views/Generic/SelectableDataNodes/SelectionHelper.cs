using System.Linq;

namespace VELMERIX.Application.Views.Generic.SelectableDataNodes
{
    /// <summary>
    /// Selection rules of the selection trees: a selected node stands for everything below it, so
    /// its descendants are selected with it, and a node stays selected only while all its children
    /// are.
    /// </summary>
    public static class SelectionHelper
    {
        /// <summary>
        /// Selects the node and the nodes below it. With selectParents, each parent whose children
        /// are then all selected is selected too, up to (not including) the top nodes, which the
        /// user selects by themselves; with deselectOtherNodes, every other node of the tree
        /// is deselected first. The trees select several nodes and none of them has a single-selection
        /// mode, so ignoreSingleSelectionMode changes nothing.
        /// </summary>
        public static void Select(ISelectableDataNode node, bool selectParents, bool deselectOtherNodes, bool ignoreSingleSelectionMode)
        {
            if (deselectOtherNodes)
            {
                var root = node;
                while (root.Parent != null)
                    root = root.Parent;
                SetSelected(root, false);
            }

            SetSelected(node, true);

            if (!selectParents)
                return;

            for (var parent = node.Parent; parent?.Parent != null && !(parent.Parent is SelectableDataNodesViewModel); parent = parent.Parent)
            {
                if (!parent.Children.All(x => x.IsSelected))
                    break;
                parent.IsSelected = true;
            }
        }

        /// <summary>
        /// Deselects the node and the nodes below it, and each selected parent, which no longer
        /// stands for all its children.
        /// </summary>
        public static void Deselect(ISelectableDataNode node)
        {
            SetSelected(node, false);
            DeselectParents(node.Parent);
        }

        /// <summary>
        /// A child that joins unselected leaves its parent, and the parent's parents, no longer all
        /// selected.
        /// </summary>
        internal static void OnChildAdded(ISelectableDataNode parent, ISelectableDataNode child)
        {
            if (!child.IsSelected)
                DeselectParents(parent);
        }

        /// <summary>
        /// Deselects parent and each selected node above it, up to the first one not selected.
        /// </summary>
        private static void DeselectParents(ISelectableDataNode parent)
        {
            for (; parent != null && parent.IsSelected; parent = parent.Parent)
                parent.IsSelected = false;
        }

        private static void SetSelected(ISelectableDataNode node, bool isSelected)
        {
            node.IsSelected = isSelected;
            foreach (var child in node.Children)
                SetSelected(child, isSelected);
        }
    }
}
