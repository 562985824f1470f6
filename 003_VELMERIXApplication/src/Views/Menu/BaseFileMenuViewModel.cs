using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Menu
{
    /// <summary>
    /// The menu of a frame: FileMenuViewModel holds its commands; this part holds the frame it
    /// belongs to.
    /// </summary>
    public abstract class BaseFileMenuViewModel : ViewModel
    {
        /// <summary>
        /// Whether one button of the menu bar shows: unless the administrator hides its overlay
        /// type (the user can't change those).
        /// </summary>
        public class FileMenuButtonVisibilityItem : ViewModel
        {
            public FileMenuButtonVisibilityItem(OverlayType overlayType)
            {
                IsVisible = CurrentDomain.ResolveService<LayoutAppearanceService>().GetAppearanceEnabled(overlayType);
            }

            public bool IsVisible { get; }
        }

        protected BaseFileMenuViewModel(PrimaryFrameViewModel frame)
        {
            PrimaryFrame = frame;
        }

        protected PrimaryFrameViewModel PrimaryFrame { get; }
    }
}
