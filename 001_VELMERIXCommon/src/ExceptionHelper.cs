using System;
using Ralsavel.Diagnostics;

namespace VELMERIX.Common
{
  public static class ExceptionHelper
  {
    /// <summary>
    /// Writes the exception to the trace, with its type, message, stack and inner exceptions.
    /// </summary>
    public static void TraceException(Exception exception)
    {
      Trace.Write(exception);
    }
  }
}
