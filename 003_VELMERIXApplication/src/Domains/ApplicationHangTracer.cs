using System;
using System.Threading;
using System.Windows.Threading;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Domains
{
	/// <summary>
	/// Traces when the UI thread stops answering. Every second a background timer posts a probe
	/// to the dispatcher of the thread that created the tracer; a probe still waiting after
	/// HangThreshold is traced as a hang, and the time it finally runs as the end of the hang.
	/// </summary>
	public sealed class ApplicationHangTracer : IDisposable
	{
		private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(1);
		private static readonly TimeSpan HangThreshold = TimeSpan.FromSeconds(5);

		private readonly object _lock = new object();
		private readonly Dispatcher _dispatcher;
		private readonly Timer _timer;

		/// <summary>
		/// When the waiting probe was posted; null while no probe waits.
		/// </summary>
		private DateTime? _probePostedAt;
		private bool _isHangTraced;

		public ApplicationHangTracer()
		{
			this._dispatcher = Dispatcher.CurrentDispatcher;
			this._timer = new Timer(this.OnTimer, null, CheckInterval, CheckInterval);
		}

		public void Dispose()
		{
			this._timer.Dispose();
		}

		private void OnTimer(object state)
		{
			lock (this._lock)
			{
				if (this._probePostedAt == null)
				{
					this._probePostedAt = DateTime.UtcNow;
					this._dispatcher.BeginInvoke(new Action(this.OnProbe));
					return;
				}

				TimeSpan waiting = DateTime.UtcNow - this._probePostedAt.Value;
				if (!this._isHangTraced && waiting >= HangThreshold)
				{
					this._isHangTraced = true;
					Trace.Write("UI thread has not responded for {0:F1} s", waiting.TotalSeconds);
				}
			}
		}

		private void OnProbe()
		{
			lock (this._lock)
			{
				if (this._isHangTraced)
				{
					Trace.Write("UI thread responds again after {0:F1} s", (DateTime.UtcNow - this._probePostedAt.Value).TotalSeconds);
				}

				this._isHangTraced = false;
				this._probePostedAt = null;
			}
		}
	}
}
