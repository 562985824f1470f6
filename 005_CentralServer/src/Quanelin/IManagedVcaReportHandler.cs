using CentralServer;

namespace Quanelin
{
    /// <summary>
    /// Report results arrive through this handler; progress and completion come from the base.
    /// </summary>
    public interface IManagedVcaReportHandler : IManagedReportHandler
    {
        /// <summary>
        /// Occurs when a response to a Vca detection report request has been received.
        /// </summary>
        /// <param name="result">The Vca detection statistic data result.</param>
        void OnReportResult(VcaReportResult result);
    }
}
