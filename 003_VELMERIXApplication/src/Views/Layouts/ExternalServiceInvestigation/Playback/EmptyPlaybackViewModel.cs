namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    using VELMERIX.Application.Services.Initialization;
    using VELMERIX.Application.Services.Persistence;
    using VELMERIX.Application.Services.Player;
    using VELMERIX.Application.Services.Server.Camera;
    using VELMERIX.Controls.MVVM;

    /// <summary>
    /// Adds nothing to ViewModel; all behaviour comes from the base class.
    /// </summary>
    public class EmptyPlaybackViewModel : ViewModel
    {
        #region Constructors
        public EmptyPlaybackViewModel()
        {
        }
        #endregion
    }
}
