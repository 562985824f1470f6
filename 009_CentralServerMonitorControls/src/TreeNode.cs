using System.Dynamic;

namespace VELMERIX.Controls
{
    /// <summary>
    /// One row of a <see cref="TreeListView"/>: a node of the tree with its depth. Bindings can
    /// read the node's item's own properties through it as well, e.g. ItemsBinding.Title.
    /// </summary>
    public class TreeNode : DynamicObject
    {
        public TreeNode(object item, int level, bool hasChildren, bool isExpanded)
        {
            Item = item;
            Level = level;
            HasChildren = hasChildren;
            IsExpanded = isExpanded;
        }

        public object Item { get; private set; }

        public int Level { get; private set; }

        public bool HasChildren { get; private set; }

        public bool IsExpanded { get; private set; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var property = Item?.GetType().GetProperty(binder.Name);
            result = property?.GetValue(Item, null);
            return property != null;
        }
    }
}
