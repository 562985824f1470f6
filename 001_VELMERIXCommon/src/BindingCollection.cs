using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace VELMERIX.Common
{
  /// <summary>
  /// An observable collection for bindings that also changes in bulk. Between BeginUpdate and the
  /// last EndUpdate no change is reported; EndUpdate then reports one Reset if anything changed.
  /// </summary>
  public class BindingCollection<T> : ObservableCollection<T>
  {
    private int _updateCount;
    private bool _changedWhileUpdating;

    public BindingCollection()
    {
    }

    public BindingCollection(IEnumerable<T> items) : base(items)
    {
    }

    public void AddRange(IEnumerable<T> items)
    {
      BeginUpdate();
      try
      {
        foreach (T item in items)
        {
          Add(item);
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    public void RemoveRange(IEnumerable<T> items)
    {
      BeginUpdate();
      try
      {
        foreach (T item in items.ToList())
        {
          Remove(item);
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Empties the collection.
    /// </summary>
    public void Reset()
    {
      Reset(Enumerable.Empty<T>());
    }

    /// <summary>
    /// Replaces the whole content by the items, with one Reset notification.
    /// </summary>
    public void Reset(IEnumerable<T> items)
    {
      // The items are read first: they may come from this collection itself.
      List<T> newItems = items.ToList();

      BeginUpdate();
      try
      {
        Clear();
        foreach (T item in newItems)
        {
          Add(item);
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Sorts the items in place (a stable sort), with one Reset notification.
    /// </summary>
    /// <summary>
    /// The first item that matches, or the default of T when none does.
    /// </summary>
    public T Find(Predicate<T> match)
    {
      return this.FirstOrDefault(x => match(x));
    }

    public void Sort(Comparison<T> comparison)
    {
      List<T> sorted = this.Select((item, index) => new { item, index })
        .OrderBy(x => x.item, Comparer<T>.Create(comparison))
        .ThenBy(x => x.index)
        .Select(x => x.item)
        .ToList();
      Reset(sorted);
    }

    public void BeginUpdate()
    {
      _updateCount++;
    }

    public void EndUpdate()
    {
      if (_updateCount == 0)
      {
        throw new InvalidOperationException("EndUpdate without BeginUpdate");
      }

      _updateCount--;
      if (_updateCount == 0 && _changedWhileUpdating)
      {
        _changedWhileUpdating = false;
        OnPropertyChanged(new PropertyChangedEventArgs("Count"));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
      }
    }

    /// <summary>
    /// BeginUpdate now, EndUpdate when the result is disposed.
    /// </summary>
    public IDisposable SuppressNotifications()
    {
      BeginUpdate();
      return new UpdateScope(this);
    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
      if (_updateCount > 0)
      {
        _changedWhileUpdating = true;
        return;
      }

      base.OnCollectionChanged(e);
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      if (_updateCount > 0)
      {
        return;
      }

      base.OnPropertyChanged(e);
    }

    private sealed class UpdateScope : IDisposable
    {
      private BindingCollection<T> _collection;

      public UpdateScope(BindingCollection<T> collection)
      {
        _collection = collection;
      }

      public void Dispose()
      {
        _collection?.EndUpdate();
        _collection = null;
      }
    }
  }
}
