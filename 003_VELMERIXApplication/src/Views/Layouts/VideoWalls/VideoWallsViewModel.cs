/*
 * Tracks the video wall and screen chosen by drag-and-drop or popup, and keeps a ScreenViewModel
 * for the chosen screen. Choosing a wall subscribes to its Removed event, which clears both the
 * screen view model and the wall. Replacing the screen builds a new ScreenViewModel and disposes
 * the old one. Items that are neither a wall nor a screen go to the current screen view model. The
 * pane view model it creates forwards its popups back here.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts.VideoWalls.Panes;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Windows;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
    public class VideoWallsViewModel : ViewModel, IDropTarget, IPopupSelectedObject, IDisposable
    {
        #region Private Fields

        private VideoWall _videoWall;
        private VideoWallScreen _screen;
        private ScreenViewModel _screenViewModel;

        #endregion

        public VideoWallsViewModel()
        {
            VideoWallsPane = new VideoWallsPaneViewModel(this);
            PopupItemCommand = new RelayCommand(OnPopupItem);
        }

        #region Public Properties

        public VideoWallsPaneViewModel VideoWallsPane { get; private set; }

        /// <summary>
        /// The event is moved from the old wall to the new one only when the value actually
        /// changes, so each wall is subscribed at most once. Setting a wall alone leaves Screen
        /// unchanged.
        /// </summary>
        public VideoWall VideoWall
        {
            get { return _videoWall; }
            set
            {
                var oldValue = _videoWall;
                if (!SetProperty(ref _videoWall, value)) return;

                if (oldValue != null)
                {
                    oldValue.Removed -= OnVideoWallRemoved;
                }

                if (_videoWall != null)
                {
                    _videoWall.Removed += OnVideoWallRemoved;
                }
            }
        }

        public VideoWallScreen Screen
        {
            get { return _screen; }
            set
            {
                if (!SetProperty(ref _screen, value)) return;

                // Builds a view model for a non-null screen and clears it for null; the property
                // setter disposes the replaced one.
                ScreenViewModel = value != null ? new ScreenViewModel(value) : null;
            }
        }

        public ScreenViewModel ScreenViewModel
        {
            get { return _screenViewModel; }
            private set
            {
                var oldValue = _screenViewModel;
                if (!SetProperty(ref _screenViewModel, value)) return;

                // Disposal happens after the swap, so bindings already point at the new value when
                // the old one is released.
                oldValue.SafeDispose();
            }
        }

        public RelayCommand PopupItemCommand { get; private set; }

        #endregion

        #region IDropTarget

        public DragDropEffects? OnCanDrop(object sender, DragEventArgs e)
        {
            // Only walls and screens are accepted, as a copy; anything else refuses the drop.
            if (!e.Data.HasAnyData(new[] { typeof(VideoWall), typeof(VideoWallScreen) }))
            {
                return null;
            }
            return DragDropEffects.Copy;
        }

        public void OnDrop(object sender, DragEventArgs e)
        {
            var videoWall = e.Data.GetData<VideoWall>();
            if (videoWall != null)
            {
                VideoWall = videoWall;
                return;
            }

            var screen = e.Data.GetData<VideoWallScreen>();
            if (screen != null)
            {
                // The wall is set before the screen so the chosen screen always belongs to the
                // current wall.
                VideoWall = screen.VideoWall;
                Screen = screen;
            }
        }

        #endregion

        #region IPopupSelectedObject

        public void PopupObject(object item, MediaPopupArgs args)
        {
            // use videowall
            var videoWall = item as VideoWall;
            if (videoWall != null)
            {
                VideoWall = videoWall;
                return;
            }

            // use screen
            var screen = item as VideoWallScreen;
            if (screen != null)
            {
                VideoWall = screen.VideoWall;
                Screen = screen;
                return;
            }

            // Items that are neither a wall nor a screen are dropped when no screen is chosen.
            ScreenViewModel?.PopupObject(item, args);
        }

        #endregion

        #region Cleanup

        public void Dispose()
        {
            // Clearing the screen view model disposes it, and clearing the wall removes the
            // Removed handler.
            ScreenViewModel = null;
            VideoWall = null;
        }

        #endregion

        #region Event Handlers

        private void OnVideoWallRemoved(object sender, EventArgs e)
        {
            ScreenViewModel = null;
            VideoWall = null;
        }

        private void OnPopupItem(object obj)
        {
            PopupObject(obj, new MediaPopupArgs());
        }

        #endregion
    }
}
