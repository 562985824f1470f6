using System.Collections.ObjectModel;

namespace VELMERIX.Common
{
  /// <summary>
  /// The node that a <see cref="MultiSourceBindingSource"/> shows for one item: the item, its text
  /// and the nodes below it.
  /// </summary>
  public class DataNode : NotifyPropertyChanged
  {
    /// <summary>
    /// How the nodes of one level fare while the binding source is filtered.
    /// </summary>
    public enum VisibilityType
    {
      /// <summary>
      /// Shown while its text holds the filter (with all nodes below it), or while a node below it
      /// is shown.
      /// </summary>
      Visible,

      /// <summary>
      /// Heads the nodes found below it: its own text is not searched, it is shown while a node
      /// below it is shown.
      /// </summary>
      Server,

      /// <summary>
      /// Never hidden by the filter.
      /// </summary>
      Never
    }

    private string _text;

    internal DataNode(object item)
    {
      Item = item;
      Children = new ObservableCollection<DataNode>();
      UpdateText();
    }

    public object Item { get; private set; }

    public string Text
    {
      get { return _text; }
      private set { SetProperty(ref _text, value); }
    }

    public ObservableCollection<DataNode> Children { get; private set; }

    internal void UpdateText()
    {
      var dataNodeItem = Item as IDataNodeItem;
      Text = dataNodeItem != null ? dataNodeItem.GetNodeText() : Item?.ToString();
    }
  }
}
