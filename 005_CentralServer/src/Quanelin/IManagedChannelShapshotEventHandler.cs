using CentralServer;

namespace Quanelin
{
    /// <summary>
    /// Exactly one of the two callbacks reports each snapshot request: OnError on failure,
    /// OnSnapshot on success.
    /// </summary>
    public interface IManagedChannelShapshotEventHandler
    {
        /// <summary>
        /// Occurs when an error happens during the processing of a channel snapshot request.
        /// </summary>
        /// <param name="Code">The code that indicates error occurred.</param>
        void OnError(ServerErrorCode Code);
        /// <summary>
        /// Occurs when a channel snapshot request has been processed successfully.
        /// </summary>
        /// <param name="Code">The code indicating the status of the request.</param>
        /// <param name="imageData">The snapshot image data in JPEG format.</param>
        void OnSnapshot(ServerErrorCode Code, byte[] imageData);
    }
}
