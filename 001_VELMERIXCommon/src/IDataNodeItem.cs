using System;

namespace VELMERIX.Common
{
  /// <summary>
  /// An item that tells a <see cref="MultiSourceBindingSource"/> how to show it as a node: its text,
  /// its name, whether it stands as a node of its own and whether it is expanded.
  /// </summary>
  public interface IDataNodeItem
  {
    /// <summary>
    /// Whether NodeTextChanged is raised; the binding source subscribes to it only then.
    /// </summary>
    bool CanChangeNodeText { get; }

    string GetNodeText();

    string GetNodeName();

    event EventHandler NodeTextChanged;

    /// <summary>
    /// Whether IsNodeVisualChanged is raised; the binding source subscribes to it only then.
    /// </summary>
    bool CanChangeIsNodeVisual { get; }

    /// <summary>
    /// An item that is not visual gets no node: the nodes of its children stand in its place.
    /// </summary>
    bool IsNodeVisual { get; }

    event EventHandler IsNodeVisualChanged;

    bool IsNodeExpanded { get; set; }
  }
}
