using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace VELMERIX.Common
{
  /// <summary>
  /// The items of a source collection that pass a filter, in source order. When the source reports
  /// a change, the content is taken again from the source.
  /// </summary>
  public class FilteredBindingCollection<T> : BindingCollection<T>
  {
    private readonly IEnumerable<T> _source;
    private readonly Func<T, bool> _filter;

    public FilteredBindingCollection(IEnumerable<T> source, Func<T, bool> filter)
      : base(source.Where(filter))
    {
      _source = source;
      _filter = filter;

      if (source is INotifyCollectionChanged notifyingSource)
      {
        notifyingSource.CollectionChanged += OnSourceCollectionChanged;
      }
    }

    private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      Reset(_source.Where(_filter));
    }
  }
}
