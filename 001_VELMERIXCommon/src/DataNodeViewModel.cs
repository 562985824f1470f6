using System;

namespace VELMERIX.Common
{
  /// <summary>
  /// Base of view models that stand as nodes of a <see cref="MultiSourceBindingSource"/>: always
  /// visual, with a text that the subclass gives and tells of through OnNodeTextChanged.
  /// </summary>
  public abstract class DataNodeViewModel : NotifyPropertyChanged, IDataNodeItem
  {
    private bool _isNodeExpanded;

    public event EventHandler NodeTextChanged;

    event EventHandler IDataNodeItem.IsNodeVisualChanged
    {
      add { }
      remove { }
    }

    public bool CanChangeNodeText
    {
      get { return true; }
    }

    public bool CanChangeIsNodeVisual
    {
      get { return false; }
    }

    public bool IsNodeVisual
    {
      get { return true; }
    }

    public bool IsNodeExpanded
    {
      get { return _isNodeExpanded; }
      set { SetProperty(ref _isNodeExpanded, value); }
    }

    public virtual string GetNodeText()
    {
      return ToString();
    }

    public virtual string GetNodeName()
    {
      return ToString();
    }

    protected void OnNodeTextChanged()
    {
      NodeTextChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
