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
            private bool _isVisible;

            public FileMenuButtonVisibilityItem(OverlayType overlayType)
            {
                OverlayType = overlayType;
                _isVisible = CurrentDomain.ResolveService<LayoutAppearanceService>().GetAppearanceEnabled(overlayType);
            }

            public OverlayType OverlayType { get; }

            public bool IsVisible
            {
                get { return _isVisible; }
                set { SetProperty(ref _isVisible, value, nameof(IsVisible)); }
            }
        }

        protected BaseFileMenuViewModel(PrimaryFrameViewModel frame)
        {
            PrimaryFrame = frame;
        }

        protected PrimaryFrameViewModel PrimaryFrame { get; }
    }
}
