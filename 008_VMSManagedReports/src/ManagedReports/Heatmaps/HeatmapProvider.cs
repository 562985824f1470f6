using System;
using CentralServer;
using Quanelin;
using Quanelin.DomainResources;

namespace ManagedReports.Heatmaps
{
    public class HeatmapProviderProgressChangedEventArgs : EventArgs
    {
        public HeatmapProviderProgressChangedEventArgs(int progress)
        {
            Progress = progress;
        }

        /// <summary>
        /// Percent, from 0 to 100.
        /// </summary>
        public int Progress { get; private set; }
    }

    public class HeatmapProviderResponseReceivedEventArgs : EventArgs
    {
        public HeatmapProviderResponseReceivedEventArgs(Heatmap heatmap, Exception error)
        {
            Heatmap = heatmap;
            Error = error;
        }

        /// <summary>
        /// Null when the request failed.
        /// </summary>
        public Heatmap Heatmap { get; private set; }

        public Exception Error { get; private set; }
    }

    /// <summary>
    /// Asks for the motion heatmap of one archive track. Events are raised on the synchronization
    /// context the provider was created on, so handlers may touch the UI.
    /// </summary>
    public class HeatmapProvider : ContextBoundProvider, IHeatmapProviderResponseHandler
    {
        private readonly Domain _domain;
        private readonly ArchiveTrack _track;
        private Quanelin.HeatmapProvider _provider;

        public HeatmapProvider(Domain domain, ArchiveTrack track)
        {
            _domain = domain;
            _track = track;
        }

        public event EventHandler<HeatmapProviderResponseReceivedEventArgs> ResponseReceived;

        public event EventHandler<HeatmapProviderProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Starts the request on the track's server, through its domain.
        /// </summary>
        public void Send(HeatmapProviderRequest request)
        {
            _provider = _domain.CreateHeatmapProvider(_track, this);
            _provider.Send(request);
        }

        public override void Dispose()
        {
            base.Dispose();
            _provider?.Dispose();
        }

        void IHeatmapProviderResponseHandler.OnProgressChanged(double progress)
        {
            int percent = (int)Math.Round(progress * 100);
            Raise(() => ProgressChanged?.Invoke(this, new HeatmapProviderProgressChangedEventArgs(percent)));
        }

        /// <summary>
        /// A failed status gives the error and no heatmap.
        /// </summary>
        void IHeatmapProviderResponseHandler.OnResponseReceived(int status, Quanelin.Heatmap heatmap)
        {
            HeatmapProviderResponseReceivedEventArgs e = CSException.Failed(status)
                ? new HeatmapProviderResponseReceivedEventArgs(null, new CSException(status))
                : new HeatmapProviderResponseReceivedEventArgs(new Heatmap(heatmap), null);
            Raise(() => ResponseReceived?.Invoke(this, e));
        }
    }
}
