/*
 * Wraps one bookmark in an edit view model for a dialog without a title bar and refreshes it at
 * once. Both activate commands are set to a shared disabled command, so they cannot run from this
 * dialog.
 */
using System.Windows.Input;

using VELMERIX.Application.Services.Resources;

using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationEditDialogViewModel : DialogViewModel
    {
        public NotificationEditDialogViewModel(UserBookmark bookmark)
        {
            ShowTitleBar = false;

            ViewModel = new NotificationEditViewModel(new ArchiveSampleProvider(), bookmark);
            ViewModel.Refresh();

            ActivateLiveNotificationCommand = ActivatePlaybackNotificationCommand = DisabledCommand.Instance;
        }

        public NotificationEditViewModel ViewModel { get; private set; }

        public ICommand ActivateLiveNotificationCommand { get; private set; }

        public ICommand ActivatePlaybackNotificationCommand { get; private set; }
    }
}
