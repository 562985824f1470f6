using System;

namespace VELMERIX.Common.Extensions
{
  public static class ObjectExtensions
  {
    /// <summary>
    /// Runs <paramref name="action"/> on <paramref name="value"/> (a block of statements over one object).
    /// </summary>
    public static void Use<T>(this T value, Action<T> action)
    {
      action(value);
    }
  }
}
