using Quanelin.Localization;

namespace Quanelin.Storage
{
    /// <summary>
    /// Display numbers are localisation keys; Delete keeps 3 and Notify is 4.
    /// </summary>
    public enum EraserOperationType
    {
        /// <summary>
        /// Undefined
        /// </summary>
        [Display(979)] Undefined = 0,
        /// <summary>
        /// Read
        /// </summary>
        [Display(980)] Read = 1,
        /// <summary>
        /// Update
        /// </summary>
        [Display(981)] Update = 2,
        /// <summary>
        /// Free space
        /// </summary>
        [Display(982)] Delete = 3, //< deprecated
        /// <summary>
        /// Notification
        /// </summary>
        [Display(1018)] Notify = 4, //< notification
    } // enum EraserOperationType
}
