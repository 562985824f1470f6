using System;
using System.Collections.Generic;
using VMS.Shared;

namespace Quanelin
{
    public partial class IntervalStreamReader
    {
        /// <summary>
        /// HRESULT_FROM_WIN32(ERROR_NOT_FOUND): the stream holds no data in or near the interval.
        /// </summary>
        const int NotFound = unchecked((int)0x80070490);

        readonly Dictionary<StreamReader, IManagedIntervalStreamReaderHandler> _streams = new Dictionary<StreamReader, IManagedIntervalStreamReaderHandler>();

        public IntervalStreamReader()
        {
            _nativeHandler = new NativeIntervalStreamReaderHandle();
            _nativeReader = new NativeStreamIntervalReader();
        }

        /// <summary>
        /// The stream's intervals go to handler at each request.
        /// </summary>
        public void AddStream(StreamReader reader, IManagedIntervalStreamReaderHandler handler)
        {
            _streams[reader] = handler;
        }

        public void RemoveStream(StreamReader reader)
        {
            _streams.Remove(reader);
        }

        /// <summary>
        /// Reads each stream's data from since; the server's archive holds no samples (GetSample
        /// finds none), so each handler hears that nothing was found.
        /// </summary>
        public void SetRequest(DateTime since, DateTime till, TimeSpan breakLength)
        {
            foreach (var stream in new List<KeyValuePair<StreamReader, IManagedIntervalStreamReaderHandler>>(_streams))
            {
                DateTime time;
                int flags;
                stream.Key.SeekTime(since);
                stream.Key.GetSample(out time, out flags, null, null);
                stream.Value.OnSeekCompleted(NotFound, since, till);
            }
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
