using System;
using System.Collections;
using System.Collections.Generic;

namespace VELMERIX.Common
{
  /// <summary>
  /// One level of the tree that a <see cref="MultiSourceBindingSource"/> builds: the collection that
  /// each item of the level above gives, and the levels below it.
  /// </summary>
  public abstract class NodeDefinition
  {
    private readonly List<NodeDefinition> _children = new List<NodeDefinition>();

    protected NodeDefinition(bool isNodeFolder, DataNode.VisibilityType visibility)
    {
      IsNodeFolder = isNodeFolder;
      Visibility = visibility;
      IsShownInSearchMode = true;
    }

    /// <summary>
    /// The items of a folder level take their own children from this level again, to any depth.
    /// </summary>
    public bool IsNodeFolder { get; private set; }

    public DataNode.VisibilityType Visibility { get; private set; }

    /// <summary>
    /// While a filter is set, the items of a level not shown in search mode are left out with all
    /// below them.
    /// </summary>
    public bool IsShownInSearchMode { get; set; }

    /// <summary>
    /// The nodes that one item gets from several levels are ordered by the rank of their level,
    /// then as their collection holds them.
    /// </summary>
    public int Rank { get; private set; }

    internal IList<NodeDefinition> Children
    {
      get { return _children; }
    }

    /// <summary>
    /// Ranks this level and those below it in the order they were added, from the given rank.
    /// Returns the next free rank.
    /// </summary>
    public int AutoRank(int rank = 0)
    {
      Rank = rank++;
      foreach (NodeDefinition child in _children)
      {
        rank = child.AutoRank(rank);
      }
      return rank;
    }

    /// <summary>
    /// The collection of this level for one item of the level above; null when it has none.
    /// </summary>
    internal abstract IEnumerable GetCollection(object parentItem);

    protected T AddChild<T>(T child) where T : NodeDefinition
    {
      _children.Add(child);
      return child;
    }
  }

  /// <summary>
  /// A level whose TItem items come from each TParent item of the level above.
  /// </summary>
  public class MultiSourceNodeDefinition<TParent, TItem> : NodeDefinition
  {
    private readonly Func<TParent, IEnumerable> _selector;

    internal MultiSourceNodeDefinition(Func<TParent, IEnumerable> selector, bool isNodeFolder, DataNode.VisibilityType visibility)
      : base(isNodeFolder, visibility)
    {
      _selector = selector;
    }

    public MultiSourceNodeDefinition<TItem, T> AddCollection<T>(Func<TItem, IEnumerable<T>> selector, bool isNodeFolder = false, DataNode.VisibilityType visibility = DataNode.VisibilityType.Visible)
    {
      return AddChild(new MultiSourceNodeDefinition<TItem, T>(selector, isNodeFolder, visibility));
    }

    public MultiSourceNodeDefinition<TItem, object> AddCollection(Func<TItem, IEnumerable> selector, bool isNodeFolder = false, DataNode.VisibilityType visibility = DataNode.VisibilityType.Visible)
    {
      return AddChild(new MultiSourceNodeDefinition<TItem, object>(selector, isNodeFolder, visibility));
    }

    internal override IEnumerable GetCollection(object parentItem)
    {
      if (parentItem is TParent parent)
      {
        return _selector(parent);
      }
      // The levels at the top take the binding source's own source, which may be null. An item
      // of another type, met by a folder level, has no children here.
      return parentItem == null ? _selector(default(TParent)) : null;
    }
  }
}
