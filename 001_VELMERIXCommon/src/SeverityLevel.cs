namespace VELMERIX.Common
{
  /// <summary>
  /// Severity of a notification or message, from the least to the most severe.
  /// </summary>
  public enum SeverityLevel
  {
    Unknown = 0,
    Debug,
    Information,
    Low,
    Medium,
    High,
    Important,
    Warning,
    Error,
    Alarm,
    Critical,
    CriticalError
  }
}
