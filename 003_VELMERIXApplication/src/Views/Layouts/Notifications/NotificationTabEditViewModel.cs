/*
 * A staging copy of a tab's title, icon and icon color that the tab editor binds to. Values are
 * read from the tab on construction, on Refresh and on cancel, and written back to the tab only
 * when apply is requested. Every property change made here marks the shared accept-changes model
 * dirty, so callers that reload values must clear IsDirty afterwards.
 */
using System.ComponentModel;
using System.Windows.Media;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Common;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationTabEditViewModel : NotifyPropertyChanged
    {
        private readonly NotificationTabAcceptChangesViewModel _acceptChanges;
        private readonly NotificationsTabViewModel _tabViewModel;

        private string _tabTitle;
        private string _tabIcon;
        private Color _tabIconColor;

        /// <summary>
        /// The apply and cancel handlers are attached here, so the accept-changes model drives both
        /// commit and rollback.
        /// </summary>
        public NotificationTabEditViewModel(NotificationTabAcceptChangesViewModel acceptChanges, NotificationsTabViewModel tabViewModel)
        {
            _acceptChanges = acceptChanges;
            _acceptChanges.ApplyRequested += OnApplyRequested;
            _acceptChanges.CancelRequested += OnCancelRequested;

            _tabViewModel = tabViewModel;

            ChangeIconCommand = new WindowRelayCommand(OnChangeIcon);

            Refresh();
        }

        public string TabTitle
        {
            get { return _tabTitle; }
            set { SetProperty(ref _tabTitle, value); }
        }

        public string TabIcon
        {
            get { return _tabIcon; }
            set { SetProperty(ref _tabIcon, value); }
        }

        public Color TabIconColor
        {
            get { return _tabIconColor; }
            set { SetProperty(ref _tabIconColor, value); }
        }

        public WindowRelayCommand ChangeIconCommand { get; }

        public void Refresh()
        {
            TabTitle = _tabViewModel.Title;
            TabIcon = _tabViewModel.Icon;
            TabIconColor = _tabViewModel.IconColor;
        }

        /// <summary>
        /// Runs for every property, including those set by Refresh, so a reload also sets IsDirty
        /// to true.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            _acceptChanges.IsDirty = true;
        }

        /// <summary>
        /// The dialog opens with the current icon preselected, and TabIcon changes only when
        /// ShowDialog returns true; a cancelled dialog leaves the icon and the dirty flag as they
        /// were.
        /// </summary>
        private void OnChangeIcon(object sender, object args)
        {
            var iconDialogModel = new IconSelectionDialogViewModel {SelectedIcon = TabIcon};
            if (new Dialog(sender, new IconSelectionDialogView(), iconDialogModel).ShowDialog())
                TabIcon = iconDialogModel.SelectedIcon;
        }

        /// <summary>
        /// Copies the three staged values onto the tab, which then raises its own change
        /// notifications.
        /// </summary>
        private void OnApplyRequested(object sender, System.EventArgs e)
        {
            _tabViewModel.Title = TabTitle;
            _tabViewModel.Icon = TabIcon;
            _tabViewModel.IconColor = TabIconColor;
        }

        private void OnCancelRequested(object sender, System.EventArgs e)
        {
            Refresh();
        }
    }
}
