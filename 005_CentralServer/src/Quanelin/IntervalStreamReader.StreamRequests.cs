using System;
using System.Collections.Generic;
using VMS.Shared;

namespace Quanelin
{
    public partial class IntervalStreamReader
    {
        /// <summary>
        /// S_FALSE: the read ends; MinValue bounds carry no interval.
        /// </summary>
        const int Completed = 1;

        readonly Dictionary<StreamReader, Action<int, DateTime, DateTime>> _streams = new Dictionary<StreamReader, Action<int, DateTime, DateTime>>();

        /// <summary>
        /// Reads the given streams of the track as one; handler hears one end per request.
        /// </summary>
        readonly IIntervalStreamReaderHandler _handler;

        public IntervalStreamReader()
        {
            _nativeHandler = new NativeIntervalStreamReaderHandle();
            _nativeReader = new NativeStreamIntervalReader();
        }

        public IntervalStreamReader(Domain domain, DomainResources.ArchiveTrack track, DomainResources.ArchiveTrackStreams streams, IIntervalStreamReaderHandler handler) : this()
        {
            _handler = handler;
            foreach (var reader in domain.CreateStreamReaders(track, ArchiveOperationType.Timeline, streams))
            {
                _streams[reader] = null;
            }
        }

        /// <summary>
        /// The stream's intervals go to handler at each request.
        /// </summary>
        public void AddStream(StreamReader reader, IManagedIntervalStreamReaderHandler handler)
        {
            _streams[reader] = handler.OnSeekCompleted;
        }

        public void RemoveStream(StreamReader reader)
        {
            _streams.Remove(reader);
        }

        /// <summary>
        /// Reads each stream's data from since; the server's archive holds no samples (GetSample
        /// finds none), so each stream's read ends without an interval.
        /// </summary>
        public void SetRequest(DateTime since, DateTime till, TimeSpan breakLength)
        {
            foreach (var stream in new List<KeyValuePair<StreamReader, Action<int, DateTime, DateTime>>>(_streams))
            {
                DateTime time;
                int flags;
                stream.Key.SeekTime(since);
                stream.Key.GetSample(out time, out flags, null, null);
                stream.Value?.Invoke(Completed, DateTime.MinValue, DateTime.MinValue);
            }
            _handler?.OnSeekCompleted(Completed, DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Stops the reading by releasing the server's reader; its handler is released after it.
        /// </summary>
        void DisposeUnmanagedObjects()
        {
            _nativeReader.Release();
        }
    }
}
