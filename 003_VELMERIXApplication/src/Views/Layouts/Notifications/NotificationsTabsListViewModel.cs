using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// The notification tabs in their order, the selected one, and whether the tab list is shown
    /// expanded and how wide.
    /// </summary>
    public class NotificationsTabsListViewModel : BindingCollection<NotificationsTabViewModel>
    {
        private NotificationsTabViewModel _selectedTab;
        private bool _isExpanded;
        private double _expandedWidth = 280;

        public NotificationsTabViewModel SelectedTab
        {
            get { return _selectedTab; }
            set { SetProperty(ref _selectedTab, value, nameof(SelectedTab)); }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value, nameof(IsExpanded)); }
        }

        public double ExpandedWidth
        {
            get { return _expandedWidth; }
            set { SetProperty(ref _expandedWidth, value, nameof(ExpandedWidth)); }
        }

        public void AddTab(NotificationsTabViewModel tab)
        {
            Add(tab);
        }

        /// <summary>
        /// A removed selected tab leaves no tab selected.
        /// </summary>
        public void RemoveTab(NotificationsTabViewModel tab)
        {
            Remove(tab);
            if (SelectedTab == tab)
                SelectedTab = null;
        }

        private void SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
