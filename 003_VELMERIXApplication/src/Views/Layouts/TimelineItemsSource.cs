/*
 * Supplies timeline items for a moving time window by loading them from an archive track in
 * fixed-length chunks and caching them per precision. Setting FirstTime or LastTime starts a 100
 * ms timer, and on its tick UpdateChunks picks a precision and chunk length from the window span.
 * It then asks the cache for the first uncovered chunk and hands it to ChunkReader, which runs one
 * IntervalReader per stream type and fills the chunk with their intervals. Once every stream has
 * finished, ChunkReader posts completion to the dispatcher it was created on. OnChunkRead stores
 * the chunk, raises a Reset if the chunk overlaps the window and requests the next gap, so loading
 * goes one chunk at a time until the window is covered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Threading;
using Quanelin;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.TimelineControls;

using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Layouts
{
    public class TimelineItemsSource : IEnumerable<ITimelineItem>, INotifyCollectionChanged, IDisposable
    {
        /// <summary>
        /// Immutable item pairing an interval with the timeline type mapped from its archive stream
        /// type.
        /// </summary>
        private class TimelineItem : ITimelineItem
        {
            private readonly TimeInterval _boundaries;
            private readonly TimelineItemType _type;

            public TimelineItem(TimeInterval boundaries, ArchiveStreamType type)
            {
                _boundaries = boundaries;
                // Only the four stream types in Types are mapped; any other type makes the indexer
                // throw KeyNotFoundException.
                _type = Types[type];
            }

            public TimeInterval Boundaries
            {
                get { return _boundaries; }
            }

            public TimelineItemType Type
            {
                get { return _type; }
            }

            public override string ToString()
            {
                return string.Format("{0}: {1}", Type, Boundaries);
            }

            private static readonly Dictionary<ArchiveStreamType, TimelineItemType> Types = new Dictionary<ArchiveStreamType, TimelineItemType>
            {
                { ArchiveStreamType.Motion, TimelineItemType.Motion },
                { ArchiveStreamType.Alert, TimelineItemType.Alert },
                { ArchiveStreamType.ScheduledRecording, TimelineItemType.Recording },
                { ArchiveStreamType.Video, TimelineItemType.Video }
            };
        }

        /// <summary>
        /// One fixed-length slice of the timeline at one precision; Items is filled by ChunkReader
        /// under its lock during the read and is enumerated only after OnChunkRead has added the
        /// chunk to a cache.
        /// </summary>
        private class Chunk
        {
            public readonly List<ITimelineItem> Items = new List<ITimelineItem>();

            public Chunk(DateTime time, TimeSpan length, TimeSpan precision)
            {
                Time = time;
                Length = length;
                Precision = precision;
            }

            public Chunk(long ticks, TimeSpan length, TimeSpan precision) :
                this(new DateTime(ticks), length, precision)
            {
            }

            public DateTime Time { get; private set; }
            public DateTime EndTime { get { return Time + Length; } }
            public TimeSpan Length { get; private set; }
            public TimeSpan Precision { get; private set; }
        }

        /// <summary>
        /// Cached chunks of one precision keyed by start time; the sorted keys let lookups binary
        /// search for the chunk covering a time.
        /// </summary>
        private class ChunkCollection : SortedList<DateTime, Chunk>
        {
            public ChunkCollection(TimeSpan precision, TimeSpan chunkLength)
            {
                Precision = precision;
                ChunkLength = chunkLength;
            }

            public TimeSpan Precision { get; private set; }
            public TimeSpan ChunkLength { get; private set; }

            /// <summary>
            /// Returns stored chunks touching [first, last] in time order, starting at the chunk at
            /// or before first; a chunk ending exactly at first is kept because only EndTime &lt;
            /// first is skipped.
            /// </summary>
            public List<Chunk> GetChunks(DateTime first, DateTime last)
            {
                var chunks = new List<Chunk>();
                for(int i = Math.Max(FindFirstBefore(first), 0); i < Count; i++)
                {
                    var chunk = Values[i];
                    if(chunk.EndTime < first)
                        continue;
                    if(chunk.Time > last)
                        break;
                    chunks.Add(chunk);
                }
                return chunks;
            }

            /// <summary>
            /// Finds the earliest chunk-length slot in the window that is not cached yet, or null
            /// when consecutive stored chunks already reach past last. With 5-minute chunks, keys
            /// 10:00, 10:05 and 10:15, first 10:02 and last 10:12: the walk starts at 10:00, finds
            /// 10:05 next in line, then expects 10:10 but meets 10:15, so it returns a chunk at
            /// 10:10.
            /// </summary>
            public Chunk GetVoidChunk(DateTime first, DateTime last)
            {
                int index = FindFirstBefore(first);
                // No stored chunk reaches first, so a fresh chunk starts at first rounded down to
                // a multiple of ChunkLength in ticks: 10:07 with 5-minute chunks gives 10:05.
                if(index < 0 || Keys[index] + ChunkLength < first)
                    return new Chunk(first.Ticks - first.Ticks % ChunkLength.Ticks, ChunkLength, Precision);

                var time = Keys[index];
                // Runs only while the current chunk ends at or before last; once one reaches
                // beyond last the window is covered.
                while(time + ChunkLength <= last)
                {
                    var next = time + ChunkLength;
                    // Past the last key nothing is cached, so the slot right after the current
                    // chunk is the gap.
                    if(++index >= Keys.Count)
                        return new Chunk(next, ChunkLength, Precision);
                    time = Keys[index];
                    // The next key starts exactly where the current chunk ends, so coverage
                    // continues.
                    if(time == next)
                        continue;
                    return new Chunk(next, ChunkLength, Precision);
                }
                return null;
            }

            private int FindFirstBefore(DateTime time)
            {
                // Yields the index of the last key at or before time, or -1 when time precedes
                // every key. A negative search result is the complement of the insertion point,
                // and one less than that is the preceding key.
                int index = Keys.BinarySearch(time, DateTime.Compare);
                if(index < 0)
                    index = ~index - 1;
                return index;
            }
        }

        /// <summary>
        /// Reads one chunk at a time across several archive streams and reports the combined result
        /// on the dispatcher that created it.
        /// </summary>
        private class ChunkReader : IDisposable
        {
            public interface IStreamReaderProvider : IDisposable
            {
                StreamReader GetStreamReader(ArchiveStreamType type);
            }

            /// <summary>
            /// Results holds one entry per stream reader: null on success, otherwise an error built
            /// from the negative result code.
            /// </summary>
            public delegate void OnCompleted(Chunk chunk, Dictionary<ArchiveStreamType, CentralServer.CSException> results);
            private readonly IStreamReaderProvider _streamReaderProvider;
            private readonly OnCompleted _handler;
            private readonly Dispatcher _dispatcher;
            private readonly List<IntervalReader> _readers;
            private Request _request;
            private bool _disposed;
            /// <summary>
            /// Used when the caller passes no stream types.
            /// </summary>
            private static readonly ArchiveStreamType[] DefaultStreamTypes =
            {
                ArchiveStreamType.Motion,
                ArchiveStreamType.Alert,
                ArchiveStreamType.ScheduledRecording,
                ArchiveStreamType.Video
            };
            private readonly object _syncRoot = new object();

            /// <summary>
            /// Must be constructed on the thread whose dispatcher should run the completion
            /// handler, since Dispatcher.CurrentDispatcher is captured here.
            /// </summary>
            public ChunkReader(IStreamReaderProvider streamReaderProvider, OnCompleted handler, ArchiveStreamType[] streamTypes = null)
            {
                if(streamTypes == null)
                    streamTypes = DefaultStreamTypes;

                _streamReaderProvider = streamReaderProvider;
                _handler = handler;
                _dispatcher = Dispatcher.CurrentDispatcher;

                var readers = new List<IntervalReader>();
                try
                {
                    foreach(ArchiveStreamType type in streamTypes)
                    {
                        var streamReader = streamReaderProvider.GetStreamReader(type);
                        // A stream type the provider has no reader for is skipped and does not
                        // count toward completion.
                        if(streamReader != null)
                            readers.Add(new IntervalReader(streamReader, type, OnIntervalRead));
                    }
                }
                catch
                {
                    // Readers created before the failure are disposed before the exception
                    // propagates.
                    readers.DisposeAll();
                    throw;
                }
                _readers = readers;
            }

            public bool InProgress
            {
                get { return _request != null; }
            }

            /// <summary>
            /// Starts every interval reader over the chunk's span, using the chunk precision as the
            /// break length; a second call before completion throws.
            /// </summary>
            public void ReadChunk(Chunk chunk)
            {
                if(InProgress)
                    throw new InvalidOperationException("ChunkReader is already in progress");

                Trace.Assert(_request == null);
                _request = new Request(chunk);
                foreach(IntervalReader reader in _readers)
                    reader.Read(chunk.Time, chunk.Time + chunk.Length, chunk.Precision);
            }

            /// <summary>
            /// Interval readers are disposed before the provider, so each detaches its stream
            /// before the stream readers are disposed. _disposed makes an already posted completion
            /// return without calling the handler.
            /// </summary>
            public void Dispose()
            {
                if(_readers != null)
                    _readers.DisposeAll();
                _streamReaderProvider.SafeDispose();
                _disposed = true;
            }

            private class Request
            {
                public Request(Chunk chunk)
                {
                    Chunk = chunk;
                    Results = new Dictionary<ArchiveStreamType, CentralServer.CSException>();
                }

                public Chunk Chunk { get; private set; }
                public Dictionary<ArchiveStreamType, CentralServer.CSException> Results { get; private set; }
            }

            /// <summary>
            /// The lock guards the shared request against callbacks from several readers. A zero
            /// result delivers an interval with more to come. A positive result adds its interval
            /// and ends that stream, and a negative result ends it with an error and no item.
            /// </summary>
            private void OnIntervalRead(ArchiveStreamType type, int result, DateTime beginTime, DateTime endTime)
            {
                lock(_syncRoot)
                {
                    Trace.Assert(_request != null);

                    bool success = result >= 0;
                    if(success)
                    {
                        if(beginTime <= endTime)
                            _request.Chunk.Items.Add(new TimelineItem(new TimeInterval(beginTime, endTime), type));
                        else
                            Trace.Assert(false);
                    }

                    bool isCompleted = result != 0;
                    if(!isCompleted)
                        return;

                    Trace.Assert(!_request.Results.ContainsKey(type));
                    _request.Results[type] = success ? null : new CentralServer.CSException(result);
                    // The request is complete when every reader has sent an ending result; with
                    // four readers, the fourth ending result triggers completion.
                    bool isRequestCompleted = _request.Results.Count == _readers.Count;

                    if(isRequestCompleted)
                        _dispatcher.BeginInvoke(new Action(OnRequestCompleted));
                }
            }

            /// <summary>
            /// _request is cleared before the handler runs so the handler can call ReadChunk again
            /// without tripping the in-progress check.
            /// </summary>
            private void OnRequestCompleted()
            {
                if(_disposed)
                    return;

                Trace.Assert(_request != null);
                var request = _request;
                _request = null;
                _handler(request.Chunk, request.Results);
            }

            /// <summary>
            /// Adapts one stream reader to the interval-reading API, tagging each callback with its
            /// stream type.
            /// </summary>
            private class IntervalReader : IManagedIntervalStreamReaderHandler, IDisposable
            {
                public delegate void OnIntervalRead(ArchiveStreamType type, int result, DateTime beginTime, DateTime endTime);
                private readonly OnIntervalRead _handler;
                private readonly ArchiveStreamType _type;
                private readonly StreamReader _streamReader;
                private IntervalStreamReader _intervalStreamReader;

                public IntervalReader(StreamReader streamReader, ArchiveStreamType type, OnIntervalRead handler)
                {
                    _handler = handler;
                    _type = type;
                    _streamReader = streamReader;

                    _intervalStreamReader = new IntervalStreamReader();
                    _intervalStreamReader.AddStream(_streamReader, this);
                }

                public void Read(DateTime since, DateTime till, TimeSpan breakLength)
                {
                    _intervalStreamReader.SetRequest(since, till, breakLength);
                }

                public void OnSeekCompleted(int result, DateTime beginTime, DateTime endTime)
                {
                    _handler(_type, result, beginTime, endTime);
                }

                /// <summary>
                /// Removes the stream before disposing the interval reader; nulling the field makes
                /// repeated calls do nothing. The stream reader itself is left to the provider.
                /// </summary>
                public void Dispose()
                {
                    if(_intervalStreamReader != null)
                    {
                        _intervalStreamReader.RemoveStream(_streamReader);
                        _intervalStreamReader.Dispose();
                        _intervalStreamReader = null;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the track's timeline stream readers up front, hands them out by stream type and
        /// disposes all of them.
        /// </summary>
        public class ArchiveTrackStreamReaderProvider : ChunkReader.IStreamReaderProvider
        {
            private readonly Dictionary<ArchiveStreamType, StreamReader> _readers = new Dictionary<ArchiveStreamType, StreamReader>();
            public ArchiveTrackStreamReaderProvider(ArchiveTrack track)
            {
                var readers = track.Server.Domain.CreateStreamReaders(track.DomainTrack, ArchiveOperationType.Timeline);
                // Readers are keyed by the type each one reports; a later reader of the same type
                // replaces an earlier one.
                foreach(var reader in readers)
                    _readers[reader.GetType()] = reader;
            }

            /// <summary>
            /// Returns null for a type with no reader, which ChunkReader skips.
            /// </summary>
            public StreamReader GetStreamReader(ArchiveStreamType type)
            {
                StreamReader reader;
                if(!_readers.TryGetValue(type, out reader))
                    return null;
                return reader;
            }

            public void Dispose()
            {
                _readers.Values.DisposeAll();
            }
        }

        /// <summary>
        /// Maps a window-span threshold to a pair whose Item2 becomes the precision and Item1 the
        /// chunk length; the 1-hour entry gives 5-second precision in 5-minute chunks.
        /// </summary>
        private static readonly Dictionary<TimeSpan, Tuple<TimeSpan, TimeSpan>> Precisions = new Dictionary<TimeSpan, Tuple<TimeSpan, TimeSpan>>
        {
            { TimeSpan.FromHours(1), new Tuple<TimeSpan, TimeSpan>(TimeSpan.FromMinutes(5), TimeSpan.FromSeconds(5)) },
            { TimeSpan.FromHours(6), new Tuple<TimeSpan, TimeSpan>(TimeSpan.FromMinutes(60), TimeSpan.FromSeconds(60)) },
            { TimeSpan.FromHours(24), new Tuple<TimeSpan, TimeSpan>(TimeSpan.FromMinutes(240), TimeSpan.FromMinutes(10)) },
            { TimeSpan.FromHours(168), new Tuple<TimeSpan, TimeSpan>(TimeSpan.FromHours(12), TimeSpan.FromHours(1)) }
        };
        private readonly ChunkReader _reader;
        private readonly DispatcherTimer _timer;
        /// <summary>
        /// DateTime.MinValue marks an unset boundary, which IsBoundariesValid rejects.
        /// </summary>
        private DateTime _firstTime = DateTime.MinValue;
        private DateTime _lastTime = DateTime.MinValue;
        private TimeSpan _precision = TimeSpan.MinValue;
        private TimeSpan _chunkLength = TimeSpan.MinValue;
        /// <summary>
        /// Stays MinValue unless the second constructor sets it; UpdatePrecision then uses the
        /// table instead.
        /// </summary>
        private TimeSpan _forcedPrecision = TimeSpan.MinValue;
        private TimeSpan _forcedChunkLength = TimeSpan.MinValue;
        /// <summary>
        /// One cache per precision, so returning to an earlier zoom level reuses chunks already
        /// loaded there.
        /// </summary>
        private readonly Dictionary<TimeSpan, ChunkCollection> _chunkCollections = new Dictionary<TimeSpan, ChunkCollection>();


        /// <summary>
        /// The 100 ms timer merges bursts of boundary changes into one UpdateChunks call.
        /// </summary>
        public TimelineItemsSource(ArchiveTrack track, ArchiveStreamType[] streamTypes = null)
        {
            _reader = new ChunkReader(new ArchiveTrackStreamReaderProvider(track), OnChunkRead, streamTypes);
            _timer = new DispatcherTimer(DispatcherPriority.Normal);
            _timer.Interval = TimeSpan.FromMilliseconds(100);
            _timer.Tick += OnTimerTick;
        }

        public TimelineItemsSource(ArchiveTrack track, TimeSpan precision, TimeSpan chunkLength, ArchiveStreamType[] streamTypes = null)
            : this(track, streamTypes)
        {
            _forcedPrecision = precision;
            _forcedChunkLength = chunkLength;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        /// <summary>
        /// Yields nothing until both boundaries are valid and a cache exists for the current
        /// precision. Items come whole from overlapping chunks, so some may lie partly or fully
        /// outside the window.
        /// </summary>
        public IEnumerator<ITimelineItem> GetEnumerator()
        {
            if(IsBoundariesValid)
            {
                ChunkCollection chunkCollection;
                if(_chunkCollections.TryGetValue(_precision, out chunkCollection))
                {
                    foreach(var chunk in chunkCollection.GetChunks(FirstTime, LastTime))
                    {
                        foreach(var item in chunk.Items)
                            yield return item;
                    }
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public DateTime FirstTime
        {
            get { return _firstTime; }
            // Changing a boundary only schedules an update; an equal value does nothing.
            set
            {
                if(_firstTime == value)
                    return;
                _firstTime = value;
                DeferredUpdateChunks();
            }
        }

        public DateTime LastTime
        {
            get { return _lastTime; }
            set
            {
                if(_lastTime == value)
                    return;
                _lastTime = value;
                DeferredUpdateChunks();
            }
        }

        /// <summary>
        /// A completion already queued on the dispatcher is dropped because ChunkReader checks its
        /// disposed flag.
        /// </summary>
        public void Dispose()
        {
            _timer.Stop();
            _reader.SafeDispose();
        }

        private bool IsBoundariesValid
        {
            get { return FirstTime > DateTime.MinValue && LastTime > DateTime.MinValue && FirstTime <= LastTime; }
        }

        private void UpdatePrecision()
        {
            if(!IsBoundariesValid)
                return;

            if(_forcedPrecision > TimeSpan.MinValue)
            {
                _precision = _forcedPrecision;
                _chunkLength = _forcedChunkLength;
                return;
            }

            var timeSpan = LastTime - FirstTime;
            var precision = TimeSpan.MinValue;
            var chunkLength = TimeSpan.MinValue;
            // Stops at the first entry whose key exceeds the window span, or ends on the last
            // entry when none does. With entries met in listed order, a 3-hour span gives
            // 60-second precision and 60-minute chunks, and a 10-day span keeps the 168-hour
            // entry.
            foreach(var item in Precisions)
            {
                precision = item.Value.Item1;
                chunkLength = item.Value.Item2;
                if(item.Key > timeSpan)
                    break;
            }

            // Each precision in the table comes with exactly one chunk length, so an unchanged
            // precision means nothing to update.
            if(_precision == chunkLength)
                return;

            // The local named chunkLength holds Item2 and becomes _precision; the local named
            // precision holds Item1 and becomes _chunkLength.
            _precision = chunkLength;
            _chunkLength = precision;
        }

        /// <summary>
        /// Precision is recomputed even while a read runs, but a new read starts only when idle.
        /// OnChunkRead calls back here, so chunks load one after another until GetVoidChunk returns
        /// null.
        /// </summary>
        private void UpdateChunks()
        {
            if(!IsBoundariesValid)
                return;

            UpdatePrecision();
            if(_reader.InProgress)
                return;

            ChunkCollection chunkCollection;
            if(!_chunkCollections.TryGetValue(_precision, out chunkCollection))
            {
                chunkCollection = new ChunkCollection(_precision, _chunkLength);
                _chunkCollections[_precision] = chunkCollection;
            }
            Trace.Assert(FirstTime <= LastTime);
            var chunk = chunkCollection.GetVoidChunk(FirstTime, LastTime);
            if(chunk != null)
                _reader.ReadChunk(chunk);
        }

        private void DeferredUpdateChunks()
        {
            if(!_timer.IsEnabled)
                _timer.Start();
        }

        /// <summary>
        /// Runs on the dispatcher thread. The chunk goes into the cache of the precision it was
        /// read at, which may differ from the current one if the zoom changed mid-read.
        /// </summary>
        private void OnChunkRead(Chunk chunk, Dictionary<ArchiveStreamType, CentralServer.CSException> results)
        {
            var chunkCollection = _chunkCollections[chunk.Precision];
            chunkCollection.Add(chunk.Time, chunk);

            if(IsBoundariesValid)
            {
                // Listeners are reset only when the new chunk overlaps the visible window.
                if(new TimeInterval(chunk.Time, chunk.Length).Intersects(new TimeInterval(FirstTime, LastTime)))
                    NotifyCollectionChanged();
            }

            UpdateChunks();
        }

        /// <summary>
        /// Reset makes listeners re-enumerate everything instead of applying single changes.
        /// </summary>
        private void NotifyCollectionChanged()
        {
            if(CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Stopping after the update makes the timer fire once; the next boundary change starts it
        /// again.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            UpdateChunks();
            _timer.Stop();
        }
    }
}
