namespace VELMERIX.Application.Services.Libraries {
    /// <summary>
    /// Source selection for exported audio.
    /// </summary>
    public enum ExportAudioSourceMode {
        /// <summary>
        /// Explicit values pin the numeric mapping used where modes are compared.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Matches exported audio to the source shown in the current view.
        /// </summary>
        CorrespondViewPort = 1
    }
}
