using System.Collections.Generic;

namespace VELMERIX.Common
{
  /// <summary>
  /// Orders texts as Explorer orders file names ("Wall 2" before "Wall 10").
  /// </summary>
  public class LogicalStringComparer : IComparer<string>
  {
    public int Compare(string x, string y)
    {
      return NativeMethods.StrCmpLogicalW(x, y);
    }
  }
}
