namespace Quanelin
{
    /// <summary>
    /// One callback reports each step of a manage archive operation.
    /// </summary>
    public interface IManagedManageArchiveHandler
    {
        /// <summary>
        /// Occurs when an manage archive operation has been changed.
        /// </summary>
        /// <param name="args">The ManageArchiveHandlerArgs object contains informations that pertain to the event.</param>
        void OnManageArchiveProgress(ManageArchiveHandlerArgs args);
    }
}
