using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace VELMERIX.Common
{
  /// <summary>
  /// The items of a collection that match a predicate, in its order. It takes them again, reported
  /// as one Reset, whenever the collection, when it reports its changes, changes.
  /// </summary>
  public class FilteredBindingCollection<T> : BindingCollection<T>
  {
    private readonly IEnumerable<T> _source;
    private readonly Func<T, bool> _predicate;

    public FilteredBindingCollection(IEnumerable<T> source, Func<T, bool> predicate)
    {
      _source = source;
      _predicate = predicate;
      if (source is INotifyCollectionChanged notifyingCollection)
      {
        notifyingCollection.CollectionChanged += OnSourceChanged;
      }
      Reset(_source.Where(_predicate));
    }

    private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      Reset(_source.Where(_predicate));
    }
  }
}
