using System;
using System.IO;

namespace VELMERIX.Common.Extensions
{
  public static class StringExtensions
  {
    /// <summary>
    /// Whether the text holds none of the characters a file name may not hold; an empty text is
    /// valid only when allowEmpty is set.
    /// </summary>
    public static bool IsValidFileName(this string value, bool allowEmpty)
    {
      if (string.IsNullOrEmpty(value))
      {
        return allowEmpty;
      }

      return value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }

    /// <summary>
    /// Whether the text is a path the file system accepts; an empty text is valid only when
    /// allowEmpty is set.
    /// </summary>
    public static bool IsValidFilePath(this string value, bool allowEmpty)
    {
      if (string.IsNullOrEmpty(value))
      {
        return allowEmpty;
      }

      if (value.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
      {
        return false;
      }

      try
      {
        Path.GetFullPath(value);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public static bool ContainsIgnoreCase(this string value, string text)
    {
      return value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }
  }
}
