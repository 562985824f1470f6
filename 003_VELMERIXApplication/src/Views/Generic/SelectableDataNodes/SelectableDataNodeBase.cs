/*
 * Models a selection-tree node that keeps its own Parent link and its parent's child list in step.
 * It also tells listeners when its title or visibility changes. The Parent setter, AddChild and
 * RemoveChild call one another. Their guards (the equality check, the Contains check, the Remove
 * result and the child.Parent == this test) stop that recursion after one round. Selection itself
 * is handed to SelectionHelper.
 */
using System;
using System.Collections.ObjectModel;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Generic.SelectableDataNodes
{
    /// <summary>
    /// A node of a selection tree: the object it holds (Content), its text (Title), whether it is
    /// selected and expanded, and the nodes below it. Setting Parent adds the node to its parent's
    /// children.
    /// </summary>
    public abstract class SelectableDataNodeBase<TOwner> : NotifyPropertyChanged, ISelectableDataNode, IDataNodeItem
        where TOwner : SelectableDataNodesViewModel
    {
        /// <summary>
        /// Children exposes this list only as a read-only wrapper, so AddChild and RemoveChild are
        /// the only ways to change it.
        /// </summary>
        private readonly ObservableCollection<ISelectableDataNode> _children = new ObservableCollection<ISelectableDataNode>();
        private readonly SelectableDataNodeAppearanceFlags _flags;
        private ISelectableDataNode _parent;
        private bool _isSelected;
        private bool _isNodeExpanded;
        private object _content;
        private string _title;

        protected SelectableDataNodeBase(TOwner owner, SelectableDataNodeAppearanceFlags flags)
        {
            Owner = owner;
            _flags = flags;
            Children = new ReadOnlyObservableCollection<ISelectableDataNode>(_children);
        }

        public event EventHandler NodeTextChanged;

        public event EventHandler IsNodeVisualChanged;

        /// <summary>
        /// The tree the node belongs to.
        /// </summary>
        protected TOwner Owner { get; }

        public ISelectableDataNode Parent
        {
            get { return _parent; }
            set
            {
                // This check ends the mutual calls. When AddChild sets the child's Parent to the
                // node it already holds, the setter returns at once.
                if (_parent == value)
                    return;

                // The old parent's RemoveChild still finds Parent pointing at it, so it sets
                // Parent to null. That re-enters this setter once; the second removal finds
                // nothing and returns. As a result, moving a node raises the Parent change twice,
                // first with null.
                _parent?.RemoveChild(this);
                _parent = value;
                _parent?.AddChild(this);
                RaisePropertyChanged(nameof(Parent));
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        public object Content
        {
            get { return _content; }
            set { SetProperty(ref _content, value); }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                // NodeTextChanged fires only when SetProperty reports that the title actually
                // changed.
                if (SetProperty(ref _title, value))
                    NodeTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ReadOnlyObservableCollection<ISelectableDataNode> Children { get; }

        public bool IsNodeExpanded
        {
            get { return _isNodeExpanded; }
            set { SetProperty(ref _isNodeExpanded, value); }
        }

        public bool CanChangeNodeText => true;

        /// <summary>
        /// A node with HideChildless is shown only while it has children.
        /// </summary>
        public bool CanChangeIsNodeVisual => _flags.HasFlag(SelectableDataNodeAppearanceFlags.HideChildless);

        /// <summary>
        /// Without HideChildless a node is always visual. With it, a node with zero children is
        /// hidden and a node with one child is shown.
        /// </summary>
        public bool IsNodeVisual => !CanChangeIsNodeVisual || _children.Count > 0;

        public void AddChild(ISelectableDataNode child)
        {
            // A duplicate add is ignored. This also stops the Parent setter's call back into
            // AddChild.
            if (_children.Contains(child))
                return;

            _children.Add(child);
            // For a child of this class, setting Parent first detaches it from any former parent.
            // Its call back into AddChild then returns at the Contains check.
            child.Parent = this;
            SelectionHelper.OnChildAdded(this, child);
            // IsNodeVisual can change only when the count moves between zero and one, so the event
            // fires only there.
            if (_children.Count == 1)
                IsNodeVisualChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveChild(ISelectableDataNode child)
        {
            if (!_children.Remove(child))
                return;

            // A child whose Parent already points elsewhere, because it was moved, is left alone.
            if (child.Parent == this)
                child.Parent = null;
            if (_children.Count == 0)
                IsNodeVisualChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Selects the node as <see cref="SelectionHelper.Select"/> does.
        /// </summary>
        public void Select(bool selectParents, bool deselectOtherNodes, bool ignoreSingleSelectionMode)
        {
            SelectionHelper.Select(this, selectParents, deselectOtherNodes, ignoreSingleSelectionMode);
        }

        public string GetNodeText()
        {
            return Title;
        }

        public string GetNodeName()
        {
            return Title;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
