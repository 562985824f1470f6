/*
 * Edits a notification tab's title, icon and icon color on working copies, so the tab itself
 * changes only when the dialog is accepted. The constructor copies the tab's values in. The icon
 * command opens a nested icon picker that updates only the copy. OnAccept writes all three values
 * back to the tab.
 */
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using System.Windows;
using System.Windows.Media;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
	public class NotificationTabEditDialogViewModel : DialogViewModel
	{
		private readonly NotificationsTabViewModel _tabViewModel;
		private string _tabTitle;
		private string _tabIcon;
		private Color _tabIconColor;

		public NotificationTabEditDialogViewModel( NotificationsTabViewModel tabViewModel )
		{
			_tabViewModel = tabViewModel;
			// The inherited dialog Title starts with the same text as the editable TabTitle, but
			// later edits change only TabTitle.
			Title = TabTitle = _tabViewModel.Title;
			TabIcon = _tabViewModel.Icon;
			TabIconColor = _tabViewModel.IconColor;

			ChangeIconCommand = new WindowRelayCommand( OnChangeIcon );
		}



		public string TabTitle
		{
			get => _tabTitle;
			set => SetProperty( ref _tabTitle, value );
		}



		public string TabIcon
		{
			get => _tabIcon;
			set => SetProperty( ref _tabIcon, value );
		}



		public Color TabIconColor
		{
			get => _tabIconColor;
			set => SetProperty( ref _tabIconColor, value );
		}



		public WindowRelayCommand ChangeIconCommand { get; }



		protected override void OnAccept()
		{
			_tabViewModel.Title = TabTitle;
			_tabViewModel.Icon = TabIcon;
			_tabViewModel.IconColor = TabIconColor;

			// All three values are written to the tab before base.OnAccept runs.
			base.OnAccept();
		}



		private void OnChangeIcon( object sender, object args )
		{
			var model = new IconSelectionDialogViewModel
			{
				SelectedIcon = TabIcon
			};

			var dlg = new Dialog( sender, new IconSelectionDialogView(), model );
			// The picker starts on the current icon, and cancelling it leaves TabIcon unchanged.
			if( dlg.ShowDialog() )
			{
				TabIcon = model.SelectedIcon;
			}
		}
	}
}
