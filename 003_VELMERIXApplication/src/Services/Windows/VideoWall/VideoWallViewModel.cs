using System;
using System.Collections.Specialized;
using System.Linq;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using GalaSoft.MvvmLight;

namespace VELMERIX.Application.Services.Windows.VideoWall
{
    /// <summary>
    /// The video wall view model.
    /// </summary>
    public class VideoWallViewModel : Resources.VideoWall, IDisposable
    {
        private bool _isSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoWallViewModel"/> class.
        /// </summary>
        /// <param name="videoWall">The video wall.</param>
        public VideoWallViewModel(Resources.VideoWall videoWall)
            : base(videoWall)
        {
            // Screen additions and removals must raise HasAnyScreen change notifications; Dispose
            // detaches this handler.
            this.Screens.CollectionChanged += this.OnScreensCollectionChanged;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Resources.VideoWall"/> is selected in tree.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }

            set
            {
                this.SetProperty(ref this._isSelected, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="VideoWallViewModel"/> has any screen.
        /// </summary>
        public bool HasAnyScreen
        {
            // The value is computed, so its change notification comes only from
            // OnScreensCollectionChanged.
            get { return this.Screens.Any(); }
        }

        public void Dispose()
        {
            // After this call, HasAnyScreen no longer raises change notifications when Screens
            // changes.
            this.Screens.CollectionChanged -= this.OnScreensCollectionChanged;
        }

        private void OnScreensCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RaisePropertyChanged(() => this.HasAnyScreen);
        }
    }
}
