using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin;

namespace ManagedReports.Counters
{
    public class CounterSeriesProviderProgressEventArgs : EventArgs
    {
        public CounterSeriesProviderProgressEventArgs(double progress)
        {
            Progress = progress;
        }

        /// <summary>
        /// From 0.0 to 1.0.
        /// </summary>
        public double Progress { get; private set; }
    }

    public class CounterSeriesReceivedEventArgs : EventArgs
    {
        public CounterSeriesReceivedEventArgs(List<VcaCounters.Counter> counters)
        {
            Counters = counters;
        }

        /// <summary>
        /// The requested counters, in request order, each with the values received for it.
        /// </summary>
        public List<VcaCounters.Counter> Counters { get; private set; }
    }

    /// <summary>
    /// Asks for the values of several counters in one report request and collects the result items
    /// into one series per counter. Events are raised on the synchronization context the provider
    /// was created on, so handlers may touch the UI.
    /// </summary>
    public class CounterSeriesProvider : ContextBoundProvider, IManagedVcaReportHandler
    {
        private readonly VcaReportRequest _request;
        private readonly List<VcaCounters.Counter> _series;

        /// <summary>
        /// Each counter goes into the request with its index as the cookie, which the result items
        /// carry back.
        /// </summary>
        public CounterSeriesProvider(IEnumerable<VcaCounters.Counter> counters, VcaReportRequest request)
        {
            _request = request;
            _series = new List<VcaCounters.Counter>();
            _request.Counters = new List<VcaReportRequest.Counter>();
            foreach (VcaCounters.Counter counter in counters)
            {
                _request.Counters.Add(new VcaReportRequest.Counter(_series.Count, counter));
                _series.Add(new VcaCounters.Counter
                {
                    ChannelId = counter.ChannelId,
                    DeviceCounterId = counter.DeviceCounterId,
                    Name = counter.Name,
                    Color = counter.Color,
                    VisualStyle = counter.VisualStyle
                });
            }
        }

        public event EventHandler<CounterSeriesProviderProgressEventArgs> ProgressChanged;

        public event EventHandler<CounterSeriesReceivedEventArgs> CounterSeriesReceived;

        /// <summary>
        /// Starts the report on the server. The client library has no report session to send it
        /// through yet.
        /// </summary>
        public void Send()
        {
            throw new NotSupportedException("Counter reports need a report session of the server connection, which the client library does not offer yet.");
        }

        void IManagedReportHandler.OnReportProgress(double progress)
        {
            Raise(() => ProgressChanged?.Invoke(this, new CounterSeriesProviderProgressEventArgs(progress)));
        }

        /// <summary>
        /// Items whose cookie names no requested counter are dropped.
        /// </summary>
        void IManagedVcaReportHandler.OnReportResult(VcaReportResult result)
        {
            lock (_series)
            {
                foreach (VcaReportResult.Item item in result.Items)
                {
                    if (item.Cookie < 0 || item.Cookie >= _series.Count)
                        continue;

                    _series[item.Cookie].Values.Add(new VcaCounters.Value
                    {
                        Interval = item.Interval,
                        MaxValue = item.MaxValue,
                        MinValue = item.MinValue,
                        StartValue = item.StartValue,
                        EndValue = item.EndValue,
                        AverageValue = item.AverageValue,
                        IntervalTime = item.IntervalTime
                    });
                }
            }
        }

        /// <summary>
        /// Each series is handed on sorted by interval time. A failed report hands on what arrived
        /// before the failure.
        /// </summary>
        void IManagedReportHandler.OnReportCompleted(int errorCode)
        {
            List<VcaCounters.Counter> counters;
            lock (_series)
            {
                foreach (VcaCounters.Counter counter in _series)
                    counter.Values = counter.Values.OrderBy(value => value.IntervalTime).ToList();
                counters = new List<VcaCounters.Counter>(_series);
            }
            Raise(() => CounterSeriesReceived?.Invoke(this, new CounterSeriesReceivedEventArgs(counters)));
        }
    }
}
