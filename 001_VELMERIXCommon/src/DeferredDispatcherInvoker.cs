using System;
using System.Windows.Threading;

namespace VELMERIX.Common
{
  /// <summary>
  /// Runs an action on a dispatcher once a delay has passed after BeginDeferredInvoke. Calls made
  /// while an invoke is pending do not queue another one; with ExtendTimeout they start the delay
  /// again.
  /// </summary>
  public class DeferredDispatcherInvoker
  {
    private readonly DispatcherTimer _timer;
    private readonly Action _action;

    public DeferredDispatcherInvoker(TimeSpan delay, Action action)
      : this(Dispatcher.CurrentDispatcher, DispatcherPriority.Normal, delay, action)
    {
    }

    public DeferredDispatcherInvoker(Dispatcher dispatcher, DispatcherPriority priority, TimeSpan delay, Action action)
    {
      _action = action;
      _timer = new DispatcherTimer(delay, priority, OnTimerTick, dispatcher);
      _timer.Stop();
    }

    /// <summary>
    /// When true, each BeginDeferredInvoke while pending postpones the action by the whole delay.
    /// </summary>
    public bool ExtendTimeout { get; set; }

    public bool IsPending
    {
      get { return _timer.IsEnabled; }
    }

    public void BeginDeferredInvoke()
    {
      if (_timer.IsEnabled)
      {
        if (!ExtendTimeout)
        {
          return;
        }

        _timer.Stop();
      }

      _timer.Start();
    }

    public void CancelDeferredInvoke()
    {
      _timer.Stop();
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
      _timer.Stop();
      _action();
    }
  }
}
