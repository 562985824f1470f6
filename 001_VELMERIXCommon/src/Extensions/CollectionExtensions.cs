using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsavel.Diagnostics;

namespace VELMERIX.Common.Extensions
{
  public static class CollectionExtensions
  {
    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
      foreach (T item in items)
      {
        collection.Add(item);
      }
    }

    public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
      foreach (T item in items)
      {
        collection.Remove(item);
      }
    }

    /// <summary>
    /// Adds the item unless it is null.
    /// </summary>
    public static void AddNotNull<T>(this ICollection<T> collection, T item) where T : class
    {
      if (item != null)
      {
        collection.Add(item);
      }
    }

    /// <summary>
    /// The elements other than the given one.
    /// </summary>
    public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item)
    {
      return source.Where(x => !EqualityComparer<T>.Default.Equals(x, item));
    }

    public static IOrderedEnumerable<T> OrderBy<T>(this IEnumerable<T> source, IComparer<T> comparer)
    {
      return source.OrderBy(x => x, comparer);
    }

    public static bool ContainsAny<T>(this ICollection<T> collection, params T[] items)
    {
      return items.Any(collection.Contains);
    }

    /// <summary>
    /// Index of item in the sorted list, or the bitwise complement of its insertion point.
    /// </summary>
    public static int BinarySearch<T>(this IList<T> list, T item, Comparison<T> comparison)
    {
      int low = 0;
      int high = list.Count - 1;
      while (low <= high)
      {
        int middle = low + (high - low) / 2;
        int order = comparison(list[middle], item);
        if (order == 0)
          return middle;
        if (order < 0)
          low = middle + 1;
        else
          high = middle - 1;
      }
      return ~low;
    }

    public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
    {
      return collection == null || collection.Count == 0;
    }

    /// <summary>
    /// The elements' texts joined by the separator; "null" for a null element.
    /// </summary>
    public static string ElementsToString(this IEnumerable elements, string separator = ", ")
    {
      if (elements == null)
      {
        return string.Empty;
      }

      return string.Join(separator, elements.Cast<object>().Select(x => x?.ToString() ?? "null"));
    }

    /// <summary>
    /// Disposes each IDisposable element (SafeDispose), also when the collection changes meanwhile.
    /// </summary>
    public static void DisposeAll(this IEnumerable elements)
    {
      foreach (object element in elements.Cast<object>().ToList())
      {
        element.SafeDispose();
      }
    }

    /// <summary>
    /// Disposes the object when it is IDisposable. Null is skipped, and an exception of Dispose is
    /// written to the trace instead of thrown.
    /// </summary>
    public static void SafeDispose(this object obj)
    {
      try
      {
        (obj as IDisposable)?.Dispose();
      }
      catch (Exception exception)
      {
        Trace.Write(exception);
      }
    }

    /// <summary>
    /// Appends the line when it is not empty, on a new line when the builder holds text already.
    /// </summary>
    public static StringBuilder AppendLineOptional(this StringBuilder builder, string line)
    {
      if (string.IsNullOrEmpty(line))
      {
        return builder;
      }

      if (builder.Length > 0)
      {
        builder.AppendLine();
      }

      return builder.Append(line);
    }
  }
}
