/*
 * Code-behind for the notifications tab. It connects the search box to a collection filter over
 * the notification list. It also keeps the filter panel and the selection mode mutually exclusive
 * through two dependency properties whose change callbacks clear each other. Selection mode is
 * bound two-way to the multiple-edit model's IsEnabled on the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public partial class NotificationsTabView
    {
        public static readonly DependencyProperty IsFilterOpenedProperty = DependencyProperty.Register(nameof(IsFilterOpened), typeof(bool), typeof(NotificationsTabView), new FrameworkPropertyMetadata(false, OnIsFilterOpenedChanged));

        public static readonly DependencyProperty IsSelectionModeActiveProperty = DependencyProperty.Register(nameof(IsSelectionModeActive), typeof(bool), typeof(NotificationsTabView), new FrameworkPropertyMetadata(false, OnIsSelectionModeActiveChanged));

        /// <summary>
        /// One filter instance per view; it keeps the parsed query between keystrokes.
        /// </summary>
        private readonly NotificationViewModelCollectionViewFilter _searchFilter = new NotificationViewModelCollectionViewFilter();

        public NotificationsTabView()
        {
            InitializeComponent();

            // The search box filters the notifications shown; the selection mode is the tab's
            // multiple edit's, which its cancel ends.
            _searchFilter.CollectionView = PART_Notifications.Items;
            PART_SearchTextBox.TextChanged += (sender, e) => _searchFilter.Text = PART_SearchTextBox.Text;
            // The binding is set in code, so the path resolves against whatever DataContext the
            // view receives.
            SetBinding(IsSelectionModeActiveProperty, new Binding("NotificationsMultipleEditViewModel.IsEnabled") { Mode = BindingMode.TwoWay });
        }

        public bool IsFilterOpened
        {
            get { return (bool)GetValue(IsFilterOpenedProperty); }
            set { SetValue(IsFilterOpenedProperty, value); }
        }

        private static void OnIsFilterOpenedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NotificationsTabView)d).OnIsFilterOpenedChanged(e);
        }

        public bool IsSelectionModeActive
        {
            get { return (bool)GetValue(IsSelectionModeActiveProperty); }
            set { SetValue(IsSelectionModeActiveProperty, value); }
        }

        private static void OnIsSelectionModeActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NotificationsTabView)d).OnIsSelectionModeActiveChanged(e);
        }

        /// <summary>
        /// Any value that is not a boxed true counts as false, including null.
        /// </summary>
        private static bool IsTrue(object obj)
        {
            return obj is bool b && b;
        }

        /// <summary>
        /// Only opening the panel matters: setting it to true turns selection mode off, and closing
        /// it leaves selection mode alone. SetCurrentValue keeps the two-way binding in place, so
        /// the false value flows back to IsEnabled instead of replacing the binding with a local
        /// value.
        /// </summary>
        private void OnIsFilterOpenedChanged(DependencyPropertyChangedEventArgs e)
        {
            if (IsTrue(e.NewValue))
                SetCurrentValue(IsSelectionModeActiveProperty, false);
        }

        /// <summary>
        /// The mirror case: turning selection mode on closes the filter panel. Setting false here
        /// does not reopen anything, so the two callbacks cannot loop.
        /// </summary>
        private void OnIsSelectionModeActiveChanged(DependencyPropertyChangedEventArgs e)
        {
            if (IsTrue(e.NewValue))
                SetCurrentValue(IsFilterOpenedProperty, false);
        }
    }
}
