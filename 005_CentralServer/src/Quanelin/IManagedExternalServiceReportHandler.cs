using System.Windows;

using Quanelin.DomainResources;
using CentralServer;

namespace Quanelin
{
    /// <summary>
    /// Inherits progress and completion from IManagedReportHandler and adds the result payload.
    /// </summary>
    public interface IManagedExternalServiceReportHandler : IManagedReportHandler
    {
        /// <summary>
        /// Occurs when a response to an External Service Report request has been received.
        /// </summary>
        /// <param name="result">The external service report data.</param>
        void OnReportResult(ExternalServiceReportDataResult result);
    }
}
