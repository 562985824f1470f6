/*
 * Runs an action on each item of a sequence, in the order the sequence yields them.
 */
using System;
using System.Collections.Generic;

namespace VELMERIX.Common.Extensions.Collections.Generic
{
  public static class EnumerableExtensions
  {
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
      foreach (T item in items)
      {
        // An exception from the action ends the loop and reaches the caller.
        action(item);
      }
    }
  }
}
