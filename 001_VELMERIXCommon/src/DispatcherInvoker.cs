using System;
using System.Windows.Threading;

namespace VELMERIX.Common
{
  /// <summary>
  /// Runs an action once on the dispatcher of the creating thread, however often InvokeOnce is
  /// called before it runs.
  /// </summary>
  public class DispatcherInvoker
  {
    private readonly Dispatcher _dispatcher;
    private readonly DispatcherPriority _priority;
    private readonly Action _action;
    private DispatcherOperation _operation;

    public DispatcherInvoker(DispatcherPriority priority, Action action)
    {
      _dispatcher = Dispatcher.CurrentDispatcher;
      _priority = priority;
      _action = action;
    }

    /// <summary>
    /// Queues the action unless it is queued already.
    /// </summary>
    public void InvokeOnce()
    {
      if (_operation != null)
      {
        return;
      }

      _operation = _dispatcher.BeginInvoke(_priority, (Action)OnInvoke);
    }

    /// <summary>
    /// Drops the queued action, if any.
    /// </summary>
    public void Cancel()
    {
      if (_operation == null)
      {
        return;
      }

      _operation.Abort();
      _operation = null;
    }

    private void OnInvoke()
    {
      _operation = null;
      _action();
    }
  }
}
