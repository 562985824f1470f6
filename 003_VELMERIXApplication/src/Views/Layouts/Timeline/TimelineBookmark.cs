/*
 * Reads time intervals for one timeline chunk from an archive track and reports when every item
 * type has finished. Initialize builds one IntervalReader for each requested item type whose
 * stream the track carries. ReadChunk must come after Initialize, and only one chunk can be in
 * flight at a time. It attaches a fresh DataProvider to the chunk, gives each reader its own list
 * inside it, and starts every read. Each reader fills its list from seek callbacks and reports its
 * final result once. The outer class records a per-type error under a lock and fires the
 * completion callback when all readers have reported. TimelineBookmark exposes a user bookmark's
 * fields to the timeline.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Tools;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.TimelineControls;
using Ralsavel.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using Quanelin;
using Quanelin.DomainResources;
using System.Windows.Media;
using ArchiveTrack = VELMERIX.Application.Services.Resources.ArchiveTrack;
using UserBookmark = VELMERIX.Application.Services.Resources.UserBookmark;

namespace VELMERIX.Application.Views.Layouts.Timeline
{
	internal class IntervalStreamReaderChunkReader : ITimelineItemsChunkReader, IDisposable
	{
		private TimelineItemsChunkReadCompletedCallback _readCompletedCallback;

		private List<IntervalReader> _readers;

		private Request _request;

		private readonly object _completionSyncRoot = new object();

		/// <summary>
		/// Added to the end of every read so that intervals slightly past the chunk's end are
		/// fetched too.
		/// </summary>
		private static readonly TimeSpan Overlap = TimeSpan.FromSeconds(5);

		/// <summary>
		/// Throws ArgumentException for a null or empty type array. Types whose stream the track
		/// lacks are skipped. If building a reader throws, the readers already built are disposed
		/// and the exception is rethrown. Returns false when no type matched, and in that case
		/// _readers stays unset.
		/// </summary>
		public bool Initialize(ArchiveTrack track, TimelineItemsChunkReadCompletedCallback readCompletedCallback, TimelineItemType[] types)
		{
			if (types == null
				|| types.Length == 0)
			{
				throw new ArgumentException();
			}

			_readCompletedCallback = readCompletedCallback;

			var readers = new List<IntervalReader>();

			try
			{
				foreach (var type in types)
				{
					var reader = IntervalReader.Construct(track, type, OnReaderRequestCompleted);
					if (reader == null) continue;

					readers.Add(reader);
				}
			}
			catch
			{
				readers.DisposeAll();
				throw;
			}

			if (readers.Count == 0)
			{
				return false;
			}

			_readers = readers;
			return true;
		}

		public void ReadChunk(TimelineItemsChunk chunk)
		{
			// _request is non-null from here until OnRequestCompleted clears it, so a second call
			// before completion throws.
			if (_request != null)
			{
				throw new InvalidOperationException("ChunkReader is already in progress");
			}

			var dataProvider = new DataProvider();

			chunk.DataProvider = dataProvider;

			_request = new Request(chunk);

			foreach (var intervalReader in _readers)
			{
				// For example, Time 10:00:00 with Length 1 minute gives a till of 10:01:05; the
				// chunk precision is passed as the break length.
				var till = chunk.Time + chunk.Length + Overlap;
				// Each reader writes into the list keyed by its own type, so the provider sees
				// results as the readers fill them.
				intervalReader.Read(chunk.Time, till, chunk.Precision, dataProvider.CreateIntervals(intervalReader.Type));
			}
		}

		public void Dispose()
		{
			// Set before disposing the readers so that a completion arriving afterwards is not
			// reported.
			_disposed = true;

			if (_readers != null)
			{
				_readers.DisposeAll();
			}
		}

		/// <summary>
		/// Pairs the chunk with one entry per reporting type, where a null value means that type
		/// succeeded.
		/// </summary>
		private class Request
		{
			public Request(TimelineItemsChunk chunk)
			{
				Chunk = chunk;
				Results = new Dictionary<TimelineItemType, CSException>();
			}

			public TimelineItemsChunk Chunk { get; private set; }

			public Dictionary<TimelineItemType, CSException> Results { get; private set; }
		}

		/// <summary>
		/// Each reader calls this once per request with its final result. The lock makes recording
		/// a result and checking the count a single step if completions arrive concurrently.
		/// </summary>
		private void OnReaderRequestCompleted(TimelineItemType type, int result)
		{
			lock (_completionSyncRoot)
			{
				Trace.Assert(!_request.Results.ContainsKey(type));

				_request.Results[type] = CentralServer.CSException.Succeeded(result) ? null : new CentralServer.CSException(result);

				// For example, with two readers the second report triggers completion.
				if (_request.Results.Count == _readers.Count)
				{
					OnRequestCompleted();
				}
			}
		}

		private void OnRequestCompleted()
		{
			// After Dispose the callback is skipped and _request is left set.
			if (_disposed) return;

			Trace.Assert(_request != null);
			var request = _request;
			// Cleared before the callback runs, so the callback can start the next ReadChunk.
			_request = null;
			_readCompletedCallback(this, request.Chunk, request.Results);
		}

		private class IntervalReader : IIntervalStreamReaderHandler, IDisposable
		{
			public delegate void OnRequestCompleted(TimelineItemType type, int result);

			private readonly OnRequestCompleted _completedCallback;

			private IntervalStreamReader _intervalStreamReader;

			private List<TimeInterval> _intervals;

			public static IntervalReader Construct(ArchiveTrack track, TimelineItemType type, OnRequestCompleted completedCallback)
			{
				// Masks the track's streams with the type's stream. Zero means the track has no
				// stream for this type, and Construct returns null.
				var stream = (ArchiveTrackStreams)((uint)track.Streams & (uint)type.ToArchiveTrackStreams());
				if (stream == 0)
				{
					return null;
				}

				return new IntervalReader(track, stream, type, completedCallback);
			}

			public TimelineItemType Type { get; private set; }

			/// <summary>
			/// _intervals is non-null while a read is outstanding, so a second Read before
			/// completion throws. SetRequest starts the stream reader, which answers through
			/// OnSeekCompleted.
			/// </summary>
			public void Read(DateTime since, DateTime till, TimeSpan breakLength, List<TimeInterval> intervals)
			{
				if (intervals == null)
				{
					throw new ArgumentNullException();
				}

				if (_intervals != null)
				{
					throw new InvalidOperationException();
				}

				_intervals = intervals;

				_intervalStreamReader.SetRequest(since, till, breakLength);
			}

			/// <summary>
			/// A succeeding result appends the interval. A result of exactly zero keeps the request
			/// open for more callbacks. Any other result, success or failure, ends the request and
			/// is reported with the type.
			/// </summary>
			public void OnSeekCompleted(int result, DateTime beginTime, DateTime endTime)
			{
				if (_intervals == null)
				{
					throw new InvalidOperationException();
				}

				if (CSException.Succeeded(result))
				{
					AddInterval(beginTime, endTime);
				}

				if (result == 0)
				{
					return;
				}

				_intervals = null;

				_completedCallback(Type, result);
			}

			public void Dispose()
			{
				if (_intervalStreamReader == null)
				{
					return;
				}

				_intervalStreamReader.Dispose();
				_intervalStreamReader = null;
			}

			private IntervalReader(ArchiveTrack track, ArchiveTrackStreams stream, TimelineItemType type, OnRequestCompleted completedCallback)
			{
				Type = type;
				_completedCallback = completedCallback;
				// Passes this as the handler so the stream reader's seek callbacks reach
				// OnSeekCompleted.
				_intervalStreamReader = new IntervalStreamReader(track.Domain, track.DomainTrack, stream, this);
			}

			/// <summary>
			/// Keeps the list ordered and non-overlapping. Bounds equal to MinValue are dropped
			/// silently; an inverted interval, or one starting before the previous LastTime, is
			/// asserted and dropped. For example, after an interval ending at 10:00:30, one
			/// beginning at 10:00:20 is rejected.
			/// </summary>
			private void AddInterval(DateTime beginTime, DateTime endTime)
			{
				if ((beginTime == DateTime.MinValue)
					|| (endTime == DateTime.MinValue))
				{
					return;
				}

				if (beginTime > endTime)
				{
					Trace.Assert(false);
					return;
				}

				if (_intervals.Count > 0)
				{
					if (beginTime < _intervals.Last().LastTime)
					{
						Trace.Assert(false);
						return;
					}
				}

				_intervals.Add(new TimeInterval(beginTime, endTime));
			}
		}

		private class DataProvider : ITimelineDataProvider
		{
			private readonly Dictionary<TimelineItemType, List<TimeInterval>> _intervalsDictionary = new Dictionary<TimelineItemType, List<TimeInterval>>();

			/// <summary>
			/// Yields the whole list stored for the type, or nothing if there is none; fromTime and
			/// precision are not used.
			/// </summary>
			public IEnumerable<TimeInterval> GetIntervals(TimelineItemType type, DateTime fromTime, TimeSpan precision)
			{
				var intervals = _intervalsDictionary.TryGetOrNull(type);
				if (intervals == null)
				{
					yield break;
				}

				foreach (var interval in intervals)
				{
					yield return interval;
				}
			}

			/// <summary>
			/// The data never changes after a read, so handlers are discarded and the event is
			/// never raised.
			/// </summary>
			public event EventHandler<TimelineDataChangedEventArgs> DataChanged
			{
				add { }
				remove { }
			}

			/// <summary>
			/// One list per type; asking again for the same type throws.
			/// </summary>
			internal List<TimeInterval> CreateIntervals(TimelineItemType type)
			{
				if (_intervalsDictionary.ContainsKey(type))
				{
					throw new InvalidOperationException();
				}

				return _intervalsDictionary[type] = new List<TimeInterval>();
			}
		}

		/// <summary>
		/// Volatile because OnRequestCompleted can read it from a callback while Dispose writes it.
		/// </summary>
		private volatile bool _disposed;
	}

	public class TimelineBookmark : ITimelineBookmark
	{
		public TimelineBookmark(UserBookmark bookmark, ITimelineImageProvider imageProvider)
		{
			// SourceTitle reads Channel.Title, so a bookmark without a channel is refused here.
			if (bookmark.Channel == null)
			{
				throw new InvalidOperationException();
			}
			Bookmark = bookmark;
			ImageProvider = imageProvider;
		}

		public UserBookmark Bookmark { get; private set; }

		public DateTime SinceTime { get { return Bookmark.SinceTime; } }

		public DateTime TillTime { get { return Bookmark.TillTime; } }

		public string SourceTitle { get { return Bookmark.Channel.Title; } }

		public string Title { get { return Bookmark.Title; } }

		public string Description { get { return Bookmark.Description; } }

		public Color Color { get { return Bookmark.Color; } }

		public CentralServer.Severity Severity { get { return Bookmark.Severity; } }

		public ITimelineImageProvider ImageProvider { get; private set; }
	}
}
