/*
 * Wraps a point-of-sale data provider for one archive track and delivers its responses on the
 * dispatcher in batches. Each response from the sink callback becomes a set of items tied to the
 * track. These are queued under a lock and merged into the last queued batch when its completion
 * flag and result match. A 500 ms dispatcher timer, enabled on each arrival, raises
 * ResponseReceived for every queued batch and then stops. After Dispose, queued batches are
 * dropped instead of raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Quanelin.ExternalData;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources
{
	public class PosProvider : IPosProviderSink, IDisposable
	{
		#region Private Fields

		private Quanelin.ExternalData.PosProvider _internalProvider;
		private readonly DispatcherTimer _invokeTimer;
		private readonly object _invokeSyncRoot = new object();
		private readonly List<PosProviderResponseReceivedEventArgs> _invokeEventArgses = new List<PosProviderResponseReceivedEventArgs>();

		#endregion

		#region Construction / Destruction

		public PosProvider(ArchiveTrack track, PosProviderRequest request)
		{
			Track = track;

			_invokeTimer = new DispatcherTimer(DispatcherPriority.Normal)
			{
				Interval = TimeSpan.FromMilliseconds(500)
			};

			_invokeTimer.Tick += OnInvokeTimerTick;

			// Passes this object as the sink that receives the provider's responses.
			_internalProvider = new Quanelin.ExternalData.PosProvider(Track.Domain,
				Track.DomainTrack, request, this);
		}

		#endregion

		#region Public Properties

		public ArchiveTrack Track { get; private set; }

		#endregion

		#region Public Events

		public event EventHandler<PosProviderResponseReceivedEventArgs> ResponseReceived;

		#endregion

		#region IPosProviderSink Implementation

		void IPosProviderSink.OnResponseReceived(Quanelin.ExternalData.PosProvider sender, PosProviderResponse response)
		{
			var e = new PosProviderResponseReceivedEventArgs
			{
				Result = response.Result,
				IsCompleted = response.IsCompleted
			};

			foreach (var line in response.Lines)
			{
				var item = new PosProviderItem
				{
					Track = Track,
					Line = line,
				};

				e.Items.Add(item);
			}

			lock (_invokeSyncRoot)
			{
				// Example: two incomplete responses with result 0 collapse into one batch holding
				// both item lists. A completed response that follows starts a new batch, so
				// completion is raised separately and after them.
				if (_invokeEventArgses.Count == 0)
				{
					_invokeEventArgses.Add(e);
				}
				else
				{
					var lastE = _invokeEventArgses.Last();
					if (lastE.IsCompleted == e.IsCompleted &&
						lastE.Result == e.Result)
					{
						lastE.Items.AddRange(e.Items);
					}
					else
					{
						_invokeEventArgses.Add(e);
					}
				}

				// Enabling the timer schedules the queued batches to be raised on the dispatcher.
				_invokeTimer.IsEnabled = true;
			}
		}

		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			// Clearing the field marks this wrapper as disposed for OnResponseReceived.
			_internalProvider.SafeDispose();
			_internalProvider = null;
		}

		#endregion

		#region Protected Methods

		protected virtual void OnResponseReceived(PosProviderResponseReceivedEventArgs e)
		{
			// _internalProvider is null after Dispose, so batches queued earlier are discarded.
			if (_internalProvider == null)
				return;

			ResponseReceived?.Invoke(this, e);
		}

		#endregion

		#region Private Methods

		private void OnInvokeTimerTick(object sender, EventArgs e)
		{
			// The lock is held while handlers run, so sink callbacks wait until the whole queue
			// has been raised and cleared.
			lock (_invokeSyncRoot)
			{
				foreach (var e1 in _invokeEventArgses)
					OnResponseReceived(e1);

				_invokeEventArgses.Clear();
				_invokeTimer.IsEnabled = false;
			}
		}

		#endregion
	}
}
