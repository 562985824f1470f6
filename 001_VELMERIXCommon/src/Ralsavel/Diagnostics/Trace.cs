using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace Ralsavel.Diagnostics
{
  /// <summary>
  /// The trace log of the product. Lines go to the System.Diagnostics trace listeners, each with
  /// the time and the managed thread id.
  /// </summary>
  public static class Trace
  {
    /// <summary>
    /// Writes the name of the calling method.
    /// </summary>
    public static void Write()
    {
      var method = new StackFrame(1).GetMethod();
      WriteLine(method == null ? string.Empty : method.DeclaringType + "." + method.Name);
    }

    /// <summary>
    /// Writes the message; with arguments, the message is a composite format string.
    /// </summary>
    public static void Write(string message, params object[] args)
    {
      WriteLine(args == null || args.Length == 0 ? message : string.Format(CultureInfo.InvariantCulture, message, args));
    }

    /// <summary>
    /// Writes the object's text; an exception with its type, stack and inner exceptions.
    /// </summary>
    public static void Write(object value)
    {
      WriteLine(value == null ? "null" : value.ToString());
    }

    /// <summary>
    /// Writes "Assertion failed", the message and the stack when the condition is false. The
    /// condition is always evaluated, and the program goes on.
    /// </summary>
    public static void Assert(bool condition, string message = null)
    {
      if (condition)
      {
        return;
      }

      WriteLine("Assertion failed" + (string.IsNullOrEmpty(message) ? string.Empty : ": " + message) + Environment.NewLine + new StackTrace(1, true));
    }

    private static void WriteLine(string text)
    {
      System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, text));
    }
  }
}
