using System;

namespace VELMERIX.Common
{
  /// <summary>
  /// A closed span of time from FirstTime to LastTime.
  /// </summary>
  public class TimeInterval
  {
    public TimeInterval(DateTime firstTime, DateTime lastTime)
    {
      FirstTime = firstTime;
      LastTime = lastTime;
    }

    public TimeInterval(DateTime firstTime, TimeSpan length)
      : this(firstTime, firstTime + length)
    {
    }

    public DateTime FirstTime { get; }

    public DateTime LastTime { get; }

    public TimeSpan Length => LastTime - FirstTime;

    /// <summary>
    /// True when the two intervals share at least one instant; intervals that only touch at an
    /// end do intersect.
    /// </summary>
    public bool Intersects(TimeInterval other)
    {
      return FirstTime <= other.LastTime && other.FirstTime <= LastTime;
    }

    public override string ToString()
    {
      return $"{FirstTime:O} - {LastTime:O}";
    }
  }
}
