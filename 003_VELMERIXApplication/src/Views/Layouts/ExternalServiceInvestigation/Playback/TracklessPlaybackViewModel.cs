using Quanelin;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Common;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    /// <summary>
    /// A view model with no track; it adds nothing to the ViewModel base.
    /// </summary>
    public class TracklessPlaybackViewModel : ViewModel
    {
        public TracklessPlaybackViewModel()
        {
        }
    }
}
