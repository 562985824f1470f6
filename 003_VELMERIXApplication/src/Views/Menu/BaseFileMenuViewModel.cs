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
        /// Whether one button of the menu bar shows: while its overlay type is not hidden.
        /// </summary>
        public class FileMenuButtonVisibilityItem : ViewModel
        {
            private bool _isVisible;

            public FileMenuButtonVisibilityItem(OverlayType overlayType)
            {
                OverlayType = overlayType;
                var layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();
                _isVisible = layoutAppearanceService.GetAppearanceEnabled(overlayType);
                layoutAppearanceService.OverlayVisibilityModeChanged += (sender, e) =>
                {
                    if (e.Type == overlayType)
                        IsVisible = layoutAppearanceService.GetAppearanceEnabled(overlayType);
                };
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
