using System.Collections.Generic;

namespace VELMERIX.Common.Extensions
{
  public static class DictionaryExtensions
  {
    /// <summary>
    /// The value of the key, or null when the key is absent.
    /// </summary>
    public static TValue TryGetOrNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
      where TValue : class
    {
      return dictionary.TryGetValue(key, out TValue value) ? value : null;
    }

    /// <summary>
    /// The value of the key, or defaultValue when the key is absent.
    /// </summary>
    public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
    {
      return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
    }

    /// <summary>
    /// The value of the key; a new TValue is added under the key first when it is absent.
    /// </summary>
    public static TValue GetOrCreate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
      where TValue : new()
    {
      if (!dictionary.TryGetValue(key, out TValue value))
      {
        value = new TValue();
        dictionary.Add(key, value);
      }

      return value;
    }

    /// <summary>
    /// Removes the key and gives its value, or defaultValue when the key is absent.
    /// </summary>
    public static TValue TryGetAndRemove<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
    {
      if (!dictionary.TryGetValue(key, out TValue value))
      {
        return defaultValue;
      }

      dictionary.Remove(key);
      return value;
    }
  }
}
