using System;
using System.Collections.Generic;
using System.Reflection;

namespace VELMERIX.Common.Extensions
{
  public static class EnumExtensions
  {
    /// <summary>
    /// The first attribute T on the member of the value, or null.
    /// </summary>
    public static T GetAttribute<T>(this Enum value) where T : Attribute
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      return field?.GetCustomAttribute<T>(false);
    }

    /// <summary>
    /// Whether the member of the value has an attribute T, and that attribute.
    /// </summary>
    public static bool GetAttribute<T>(this Enum value, out T attribute) where T : Attribute
    {
      attribute = value.GetAttribute<T>();
      return attribute != null;
    }

    /// <summary>
    /// The stored number as T when T defines it, else defaultValue.
    /// </summary>
    public static T TryCast<T>(this int value, T defaultValue) where T : struct, Enum
    {
      return TryCast(value, out T result) ? result : defaultValue;
    }

    /// <summary>
    /// Whether T defines the number, and the number as T.
    /// </summary>
    public static bool TryCast<T>(int value, out T result) where T : struct, Enum
    {
      if (Enum.IsDefined(typeof(T), value))
      {
        result = (T)Enum.ToObject(typeof(T), value);
        return true;
      }

      result = default(T);
      return false;
    }

    /// <summary>
    /// The numbers that T defines, as T; the others are skipped.
    /// </summary>
    public static IEnumerable<T> TryCastOrSkip<T>(this IEnumerable<int> values) where T : struct, Enum
    {
      foreach (int value in values)
      {
        if (TryCast(value, out T result))
        {
          yield return result;
        }
      }
    }
  }
}
