using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace VELMERIX.Common.Extensions
{
  public static class DateTimeExtensions
  {
    /// <summary>
    /// The smaller of the two; the value itself when they are equal.
    /// </summary>
    public static T Min<T>(this T value, T other) where T : IComparable<T>
    {
      return other.CompareTo(value) < 0 ? other : value;
    }

    /// <summary>
    /// The larger of the two; the value itself when they are equal.
    /// </summary>
    public static T Max<T>(this T value, T other) where T : IComparable<T>
    {
      return other.CompareTo(value) > 0 ? other : value;
    }

    /// <summary>
    /// Puts the interval that two properties of owner hold in order, through their setters: a first
    /// time later than the last is exchanged with it; with limitToNow, a time later than the present
    /// becomes the present.
    /// </summary>
    public static void CorrectInterval<T>(this T owner, Expression<Func<T, DateTime>> first, Expression<Func<T, DateTime>> last, bool limitToNow)
    {
      PropertyInfo firstProperty = (PropertyInfo)((MemberExpression)first.Body).Member;
      PropertyInfo lastProperty = (PropertyInfo)((MemberExpression)last.Body).Member;
      DateTime firstTime = (DateTime)firstProperty.GetValue(owner);
      DateTime lastTime = (DateTime)lastProperty.GetValue(owner);

      if (limitToNow)
      {
        DateTime now = DateTime.Now;
        firstTime = firstTime.Min(now);
        lastTime = lastTime.Min(now);
      }

      if (firstTime > lastTime)
      {
        DateTime time = firstTime;
        firstTime = lastTime;
        lastTime = time;
      }

      firstProperty.SetValue(owner, firstTime);
      lastProperty.SetValue(owner, lastTime);
    }

    /// <summary>
    /// The date and time as the user reads them: the current culture's short date and long time.
    /// </summary>
    public static string ToDateTimeString(this DateTime dateTime)
    {
      return dateTime.ToString("G", CultureInfo.CurrentCulture);
    }
  }
}
