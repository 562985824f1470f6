using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;

namespace VELMERIX.Common
{
  /// <summary>
  /// Builds one tree of <see cref="DataNode"/> from the collections that a configuration names, level
  /// by level, and keeps it in step with them: with collections that report changes, with the text
  /// and visual state of <see cref="IDataNodeItem"/> items, and with the filter.
  /// </summary>
  public class MultiSourceBindingSource
  {
    private readonly List<Source> _sources;
    private string _filter;

    public MultiSourceBindingSource(NodeDefinition configuration, object source = null)
    {
      Collection = new ObservableCollection<DataNode>();
      _sources = CreateSources(configuration.Children, source);
      Refresh();
    }

    /// <summary>
    /// The nodes at the top of the tree.
    /// </summary>
    public ObservableCollection<DataNode> Collection { get; private set; }

    /// <summary>
    /// The root of a configuration; the levels at the top are added to it and take the source
    /// given to the binding source.
    /// </summary>
    public static MultiSourceNodeDefinition<object, object> CreateConfiguration()
    {
      return new MultiSourceNodeDefinition<object, object>(null, false, DataNode.VisibilityType.Visible);
    }

    /// <summary>
    /// Shows only the nodes whose text holds the filter (case ignored), the nodes above them and
    /// all nodes below them; null or empty shows all.
    /// </summary>
    public void SetFilter(string filter)
    {
      _filter = string.IsNullOrEmpty(filter) ? null : filter;
      Refresh();
    }

    private List<Source> CreateSources(IEnumerable<NodeDefinition> definitions, object item)
    {
      var sources = new List<Source>();
      foreach (NodeDefinition definition in definitions.OrderBy(x => x.Rank))
      {
        IEnumerable collection = definition.GetCollection(item);
        if (collection == null)
        {
          continue;
        }

        var source = new Source { Definition = definition, Collection = collection };
        Load(source);
        if (collection is INotifyCollectionChanged notifyingCollection)
        {
          source.CollectionChanged = (sender, e) =>
          {
            Load(source);
            Refresh();
          };
          notifyingCollection.CollectionChanged += source.CollectionChanged;
        }
        sources.Add(source);
      }
      return sources;
    }

    /// <summary>
    /// Takes the entries of a source again from its collection, keeping the entries of the items
    /// it still holds.
    /// </summary>
    private void Load(Source source)
    {
      var oldEntries = new Dictionary<object, Entry>(ReferenceComparer.Instance);
      foreach (Entry entry in source.Entries)
      {
        if (oldEntries.ContainsKey(entry.Item))
        {
          Detach(entry);
        }
        else
        {
          oldEntries.Add(entry.Item, entry);
        }
      }

      var entries = new List<Entry>();
      foreach (object item in source.Collection)
      {
        Entry entry;
        if (item != null && oldEntries.TryGetValue(item, out entry))
        {
          oldEntries.Remove(item);
        }
        else
        {
          entry = CreateEntry(source.Definition, item);
        }
        entries.Add(entry);
      }

      foreach (Entry entry in oldEntries.Values)
      {
        Detach(entry);
      }
      source.Entries = entries;
    }

    private Entry CreateEntry(NodeDefinition definition, object item)
    {
      var entry = new Entry { Item = item, Definition = definition, Node = new DataNode(item) };

      var dataNodeItem = item as IDataNodeItem;
      if (dataNodeItem != null)
      {
        if (dataNodeItem.CanChangeNodeText)
        {
          entry.NodeTextChanged = (sender, e) =>
          {
            entry.Node.UpdateText();
            if (_filter != null)
            {
              Refresh();
            }
          };
          dataNodeItem.NodeTextChanged += entry.NodeTextChanged;
        }
        if (dataNodeItem.CanChangeIsNodeVisual)
        {
          entry.IsNodeVisualChanged = (sender, e) => Refresh();
          dataNodeItem.IsNodeVisualChanged += entry.IsNodeVisualChanged;
        }
      }

      IEnumerable<NodeDefinition> definitions = definition.Children;
      if (definition.IsNodeFolder)
      {
        definitions = new[] { definition }.Concat(definitions);
      }
      entry.Sources = CreateSources(definitions, item);
      return entry;
    }

    private static void Detach(Entry entry)
    {
      var dataNodeItem = entry.Item as IDataNodeItem;
      if (entry.NodeTextChanged != null)
      {
        dataNodeItem.NodeTextChanged -= entry.NodeTextChanged;
      }
      if (entry.IsNodeVisualChanged != null)
      {
        dataNodeItem.IsNodeVisualChanged -= entry.IsNodeVisualChanged;
      }

      foreach (Source source in entry.Sources)
      {
        if (source.CollectionChanged != null)
        {
          ((INotifyCollectionChanged)source.Collection).CollectionChanged -= source.CollectionChanged;
        }
        foreach (Entry child in source.Entries)
        {
          Detach(child);
        }
      }
    }

    private void Refresh()
    {
      var nodes = new List<DataNode>();
      Collect(_sources, nodes, _filter != null);
      Update(Collection, nodes);
    }

    /// <summary>
    /// Adds the nodes that the entries of the sources show at one place of the tree. While
    /// searching, nodes are left out unless the filter finds them or a node below them.
    /// </summary>
    private void Collect(List<Source> sources, List<DataNode> nodes, bool searching)
    {
      foreach (Source source in sources)
      {
        if (_filter != null && !source.Definition.IsShownInSearchMode)
        {
          continue;
        }

        foreach (Entry entry in source.Entries)
        {
          var dataNodeItem = entry.Item as IDataNodeItem;
          if (dataNodeItem != null && !dataNodeItem.IsNodeVisual)
          {
            Collect(entry.Sources, nodes, searching);
            continue;
          }

          DataNode.VisibilityType visibility = entry.Definition.Visibility;
          bool found = searching && visibility != DataNode.VisibilityType.Server && entry.Node.Text != null &&
            entry.Node.Text.IndexOf(_filter, StringComparison.CurrentCultureIgnoreCase) >= 0;

          var children = new List<DataNode>();
          Collect(entry.Sources, children, searching && !found);
          if (searching && !found && visibility != DataNode.VisibilityType.Never && children.Count == 0)
          {
            continue;
          }

          Update(entry.Node.Children, children);
          nodes.Add(entry.Node);
        }
      }
    }

    /// <summary>
    /// Brings the collection to the given nodes with as few changes as it takes.
    /// </summary>
    private static void Update(ObservableCollection<DataNode> collection, List<DataNode> nodes)
    {
      for (int i = 0; i < nodes.Count; i++)
      {
        if (i < collection.Count && collection[i] == nodes[i])
        {
          continue;
        }

        int index = collection.IndexOf(nodes[i]);
        if (index > i)
        {
          collection.Move(index, i);
        }
        else
        {
          collection.Insert(i, nodes[i]);
        }
      }

      while (collection.Count > nodes.Count)
      {
        collection.RemoveAt(collection.Count - 1);
      }
    }

    /// <summary>
    /// The collection that one level gives for one item.
    /// </summary>
    private class Source
    {
      public NodeDefinition Definition;
      public IEnumerable Collection;
      public List<Entry> Entries = new List<Entry>();
      public NotifyCollectionChangedEventHandler CollectionChanged;
    }

    /// <summary>
    /// One item of a source, its node, and the sources of the levels below it.
    /// </summary>
    private class Entry
    {
      public object Item;
      public NodeDefinition Definition;
      public DataNode Node;
      public List<Source> Sources;
      public EventHandler NodeTextChanged;
      public EventHandler IsNodeVisualChanged;
    }

    private class ReferenceComparer : IEqualityComparer<object>
    {
      public static readonly ReferenceComparer Instance = new ReferenceComparer();

      public new bool Equals(object x, object y)
      {
        return ReferenceEquals(x, y);
      }

      public int GetHashCode(object obj)
      {
        return RuntimeHelpers.GetHashCode(obj);
      }
    }
  }
}
