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
        private readonly List<KeyValuePair<Domain, VcaReportRequest>> _requests = new List<KeyValuePair<Domain, VcaReportRequest>>();
        private readonly List<VcaReportSession> _sessions = new List<VcaReportSession>();
        private readonly List<VcaCounters.Counter> _series = new List<VcaCounters.Counter>();
        private int _completed;

        /// <summary>
        /// The counters come grouped by the domain of their server, which is asked for them in a
        /// copy of request of its own. Each counter goes into it with its index as the cookie,
        /// which the result items carry back.
        /// </summary>
        public CounterSeriesProvider(IEnumerable<IGrouping<Domain, VcaCounters.Counter>> counters, VcaReportRequest request)
        {
            foreach (IGrouping<Domain, VcaCounters.Counter> domainCounters in counters)
            {
                VcaReportRequest domainRequest = new VcaReportRequest(request) { Counters = new List<VcaReportRequest.Counter>() };
                foreach (VcaCounters.Counter counter in domainCounters)
                {
                    domainRequest.Counters.Add(new VcaReportRequest.Counter(_series.Count, counter));
                    _series.Add(new VcaCounters.Counter
                    {
                        ChannelId = counter.ChannelId,
                        DeviceCounterId = counter.DeviceCounterId,
                        Name = counter.Name,
                        Color = counter.Color,
                        VisualStyle = counter.VisualStyle
                    });
                }
                _requests.Add(new KeyValuePair<Domain, VcaReportRequest>(domainCounters.Key, domainRequest));
            }
        }

        public event EventHandler<CounterSeriesProviderProgressEventArgs> ProgressChanged;

        public event EventHandler<CounterSeriesReceivedEventArgs> CounterSeriesReceived;

        /// <summary>
        /// Starts the report on each domain's server, in a report session of its own.
        /// </summary>
        public void Send()
        {
            foreach (KeyValuePair<Domain, VcaReportRequest> request in _requests)
            {
                VcaReportSession session = request.Key.CreateVcaReportSession(this);
                _sessions.Add(session);
                session.Send(request.Value);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _sessions.ForEach(session => session.Dispose());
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
        /// Once every domain's report has completed, each series is handed on sorted by interval
        /// time. A failed report hands on what arrived before the failure.
        /// </summary>
        void IManagedReportHandler.OnReportCompleted(int errorCode)
        {
            List<VcaCounters.Counter> counters;
            lock (_series)
            {
                if (++_completed < _requests.Count)
                    return;
                foreach (VcaCounters.Counter counter in _series)
                    counter.Values = counter.Values.OrderBy(value => value.IntervalTime).ToList();
                counters = new List<VcaCounters.Counter>(_series);
            }
            Raise(() => CounterSeriesReceived?.Invoke(this, new CounterSeriesReceivedEventArgs(counters)));
        }
    }
}
