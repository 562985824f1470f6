using System.Collections.ObjectModel;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Generic.SelectableDataNodes
{
    /// <summary>
    /// The root of a selection tree: its children are the top nodes (a node whose Parent is set to
    /// the tree is added to them); the tree itself is never selected.
    /// </summary>
    public abstract class SelectableDataNodesViewModel : NotifyPropertyChanged, ISelectableDataNode
    {
        private readonly ObservableCollection<ISelectableDataNode> _children = new ObservableCollection<ISelectableDataNode>();
        private string _description;

        protected SelectableDataNodesViewModel()
        {
            Children = new ReadOnlyObservableCollection<ISelectableDataNode>(_children);
        }

        /// <summary>
        /// The text shown above the tree.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        public ReadOnlyObservableCollection<ISelectableDataNode> Children { get; }

        ISelectableDataNode ISelectableDataNode.Parent
        {
            get { return null; }
            set { }
        }

        bool ISelectableDataNode.IsSelected
        {
            get { return false; }
            set { }
        }

        object ISelectableDataNode.Content
        {
            get { return this; }
            set { }
        }

        public void AddChild(ISelectableDataNode child)
        {
            if (_children.Contains(child))
                return;

            _children.Add(child);
            child.Parent = this;
        }

        public void RemoveChild(ISelectableDataNode child)
        {
            if (_children.Remove(child) && child.Parent == this)
                child.Parent = null;
        }

        /// <summary>
        /// Selects a node as the user does: with the nodes below it, and its parents once all their
        /// children are selected.
        /// </summary>
        protected void SelectItem(ISelectableDataNode node)
        {
            SelectionHelper.Select(node, true, false, false);
        }
    }
}
