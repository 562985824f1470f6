using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Common.Extensions
{
  public static class EnumHelper
  {
    /// <summary>
    /// Every member of T, in the order of their values.
    /// </summary>
    public static List<T> GetValues<T>() where T : struct, Enum
    {
      return Enum.GetValues(typeof(T)).Cast<T>().ToList();
    }
  }
}
