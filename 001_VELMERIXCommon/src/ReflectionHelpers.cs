using System;
using System.Linq.Expressions;

namespace VELMERIX.Common
{
  public static class ReflectionHelpers
  {
    /// <summary>
    /// The name of the property the expression reads (() => Name).
    /// </summary>
    public static string GetPropertyName<T>(Expression<Func<T>> property)
    {
      return ((MemberExpression)property.Body).Member.Name;
    }
  }
}
