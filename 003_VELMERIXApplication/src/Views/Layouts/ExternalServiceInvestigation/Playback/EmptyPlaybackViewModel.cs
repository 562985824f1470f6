/*
 * Defines a view model with no state or behavior beyond its ViewModel base.
 */
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    using VELMERIX.Controls.MVVM;

    public class EmptyPlaybackViewModel : ViewModel
    {
        #region Constructors
        public EmptyPlaybackViewModel()
        {
        }
        #endregion
    }
}
