using System;
using System.Windows;

using CentralServer;

namespace Quanelin
{
    /// <summary>
    /// Provide notification sinks for asynchronous motion event query.
    /// </summary>
    public interface IManagedMotionIntervalReaderHandler
    {
        /// <summary>
        /// May fire many times per request, once per interval found; OnRequestCompleted closes the
        /// cookie.
        /// </summary>
        void OnIntervalFound(Int32 cookie, DateTime beginning, DateTime ending);
        void OnRequestCompleted(Int32 cookie, Int32 errorCode);
    }
}
