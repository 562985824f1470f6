using CentralServer;

namespace Quanelin
{
    /// <summary>
    /// Base contract that the specific report handlers extend with a result callback.
    /// </summary>
    public interface IManagedReportHandler
    {
        /// <summary>
        /// Occurs when a caller request for a summary report has changed progress.
        /// </summary>
        /// <param name="progress">The progress value in a range from 0.0 to 1.0.</param>
        void OnReportProgress(double progress);
        /// <summary>
        /// Fires once when the report finishes; errorCode tells success from failure.
        /// </summary>
        void OnReportCompleted(int errorCode);
    }
}
