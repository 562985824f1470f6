using System;
using System.Windows.Threading;

namespace VELMERIX.Common.Extensions
{
  public static class DispatcherExtensions
  {
    /// <summary>
    /// Queues the method on the dispatcher's thread at the priority and returns at once.
    /// </summary>
    public static DispatcherOperation BeginInvoke(this Dispatcher dispatcher, DispatcherPriority priority, Delegate method)
    {
      return dispatcher.BeginInvoke(priority, method);
    }
  }
}
