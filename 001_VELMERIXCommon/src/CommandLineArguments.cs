using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Common
{
  /// <summary>
  /// The arguments of the command line by key. An argument starting with '-' or '/' is a key
  /// ("-softwarerendermode", "/resetuserconfig"); "-key=value" gives the key a value; the plain
  /// arguments that follow a key are its values. Plain arguments before the first key belong to
  /// the empty key. Keys are compared without case.
  /// </summary>
  public class CommandLineArguments
  {
    private readonly Dictionary<string, List<string>> _values = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
    private readonly List<string> _keys = new List<string>();

    public CommandLineArguments(string[] args)
    {
      string key = string.Empty;
      foreach (string arg in args)
      {
        if (arg.Length > 1 && (arg[0] == '-' || arg[0] == '/'))
        {
          string keyAndValue = arg.Substring(1);
          int separator = keyAndValue.IndexOf('=');
          key = separator < 0 ? keyAndValue : keyAndValue.Substring(0, separator);
          List<string> values = GetOrAddValues(key);
          if (separator >= 0)
          {
            values.Add(keyAndValue.Substring(separator + 1));
          }
        }
        else
        {
          GetOrAddValues(key).Add(arg);
        }
      }
    }

    public bool HasKey(string key)
    {
      return _values.ContainsKey(key);
    }

    /// <summary>
    /// The keys in the order they first appear.
    /// </summary>
    public IEnumerable<string> GetKeys()
    {
      return _keys;
    }

    /// <summary>
    /// The values of a key, empty when it has none or is absent.
    /// </summary>
    public IList<string> GetValues(string key)
    {
      return _values.TryGetValue(key, out var values) ? values.ToList() : new List<string>();
    }

    private List<string> GetOrAddValues(string key)
    {
      if (!_values.TryGetValue(key, out var values))
      {
        values = new List<string>();
        _values.Add(key, values);
        _keys.Add(key);
      }

      return values;
    }
  }
}
