using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace VELMERIX.Common
{
  /// <summary>
  /// The items of several collections as one, in the order the collections were added. It takes
  /// them again, reported as one Reset, whenever a collection is added or one that
  /// reports its changes changes.
  /// </summary>
  public class CompositeBindingCollection<T> : BindingCollection<T>
  {
    private readonly List<IEnumerable<T>> _collections = new List<IEnumerable<T>>();

    public void AddCollection(IEnumerable<T> collection)
    {
      _collections.Add(collection);
      if (collection is INotifyCollectionChanged notifyingCollection)
      {
        notifyingCollection.CollectionChanged += OnCollectionChanged;
      }
      Reload();
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      Reload();
    }

    private void Reload()
    {
      Reset(_collections.SelectMany(x => x));
    }
  }
}
