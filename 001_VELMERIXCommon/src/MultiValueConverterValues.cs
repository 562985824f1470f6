using System.Linq;
using System.Windows;

namespace VELMERIX.Common
{
  /// <summary>
  /// Reads the values of a multi-value converter one after the other, in binding order.
  /// </summary>
  public class MultiValueConverterValues
  {
    private readonly object[] _values;
    private int _position;

    public MultiValueConverterValues(object[] values)
    {
      _values = values;
    }

    /// <summary>
    /// True when a value is null or not yet set by its binding (DependencyProperty.UnsetValue).
    /// </summary>
    public bool FindNotSetOrNull()
    {
      return _values.Any(value => value == null || value == DependencyProperty.UnsetValue);
    }

    /// <summary>
    /// The next value, cast to T. Throws IndexOutOfRangeException past the last value and
    /// InvalidCastException when the value is no T.
    /// </summary>
    public T GetNext<T>()
    {
      return (T)_values[_position++];
    }
  }
}
