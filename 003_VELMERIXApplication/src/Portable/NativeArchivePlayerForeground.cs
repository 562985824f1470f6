/*
 * A foreground tab that hosts the native archive player. It creates a NativeArchivePlayerViewModel
 * and turns the player's watermark failures into critical error notifications. It passes processed
 * items to the player for activation and disposes the view model along with the tab.
 */
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Converters;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Portable
{
    public class NativeArchivePlayerForeground : ForegroundViewModel
    {
        public NativeArchivePlayerForeground(ForegroundsViewModel owner)
            : base(owner, OverlayType.ptsArchivePlayer)
        {
            Title = Resources.STR_NativeArchivePlayerForeground_NativeArchivePlayerForeground_Title;
            Icon = "ArchiveTrackIcon";

            var viewModel = new NativeArchivePlayerViewModel();
            viewModel.PlayerViewModel.WatermarkFailed += OnWatermarkFailed;
            ViewModel = viewModel;

            IsVisible = true;
        }

        public override void OnProcessItem(object item)
        {
            // Items are ignored when the hosted view model is not a PortablePlayerViewModel.
            var model = ViewModel as PortablePlayerViewModel;
            if (model == null)
                return;
            model.ActivateItem(item);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The view model is released only on an explicit dispose, not on the finalizer path.
            if (!disposing)
                return;
            ViewModel.SafeDispose();
        }

        private void OnWatermarkFailed(object sender, WatermarkFailedEventArgs e)
        {
            // Each failure replaces the previous critical notification.
            LastCriticalNotification = new NotificationItem(NotificationItemType.System, SeverityLevel.Error, e.Message);
        }
    }
}
