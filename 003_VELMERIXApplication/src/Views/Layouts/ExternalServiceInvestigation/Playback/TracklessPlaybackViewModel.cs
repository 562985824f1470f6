using Quanelin;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Common;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Playback
{
    /// <summary>
    /// A playback tile of a resource with no track: it shows the resource's title and plays nothing.
    /// </summary>
    public class TracklessPlaybackViewModel : ViewPortViewModel, IViewPortResourceAware
    {
        public TracklessPlaybackViewModel(ViewPortContainerViewModel container, Resource resource)
            : base(container)
        {
            IsEmpty = false;
            Resource = resource;
            SetTitleSource<Resource, string>(resource, x => x.Title);
        }

        public Resource Resource { get; }
    }
}
