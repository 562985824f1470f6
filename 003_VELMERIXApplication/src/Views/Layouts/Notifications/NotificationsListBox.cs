/*
 * A ListBox that wraps its items in NotificationsListBoxItem containers and watches the template's
 * PART_ScrollViewer. When items are added while the list is scrolled down or has a selection, it
 * scrolls one line down and shows an updates-ready button. Scrolling back to the top hides the
 * button. The button's command, installed in the constructor, scrolls to the top. Until
 * OnApplyTemplate finds the scroll viewer, added items and that command do nothing.
 */
namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using VELMERIX.Common.Extensions;

    using Microsoft.TeamFoundation.MVVM;

    public class NotificationsListBox : ListBox
    {
        /// <summary>
        /// Run by an item on double-click, with the item's DataContext as the parameter.
        /// </summary>
        public static readonly DependencyProperty ActivateItemCommandProperty =
            DependencyProperty.Register("ActivateItemCommand", typeof(ICommand), typeof(NotificationsListBox),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Set to true when items are added away from the top, and back to false when the view
        /// reaches offset zero.
        /// </summary>
        public static readonly DependencyProperty IsUpdatesReadyButtonVisibleProperty =
            DependencyProperty.Register("IsUpdatesReadyButtonVisible", typeof(bool), typeof(NotificationsListBox),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty UpdatesReadyButtonCommandProperty =
            DependencyProperty.Register("UpdatesReadyButtonCommand", typeof(ICommand), typeof(NotificationsListBox),
                new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IsSelectionModeActiveProperty =
                DependencyProperty.Register("IsSelectionModeActive", typeof(bool), typeof(NotificationsListBox),
                    new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Null until the template supplies PART_ScrollViewer.
        /// </summary>
        private ScrollViewer _scrollViewer;

        static NotificationsListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationsListBox),
                new FrameworkPropertyMetadata(typeof(NotificationsListBox)));
        }

        public NotificationsListBox()
        {
            ((INotifyCollectionChanged)Items).CollectionChanged += OnItemsCollectionChanged;
            // SetCurrentValue supplies a default command while still letting a binding or local
            // value replace it.
            this.SetCurrentValue(UpdatesReadyButtonCommandProperty, new RelayCommand(OnUpdatesReadyButtonCommandExecuting));
        }

        #region Public members

        public ICommand ActivateItemCommand
        {
            get { return (ICommand)GetValue(ActivateItemCommandProperty); }
            set { SetValue(ActivateItemCommandProperty, value); }
        }

        public bool IsUpdatesReadyButtonVisible
        {
            get { return (bool)GetValue(IsUpdatesReadyButtonVisibleProperty); }
            set { SetValue(IsUpdatesReadyButtonVisibleProperty, value); }
        }

        public ICommand UpdatesReadyButtonCommand
        {
            get { return (ICommand)GetValue(UpdatesReadyButtonCommandProperty); }
            set { SetValue(UpdatesReadyButtonCommandProperty, value); }
        }

        public bool IsSelectionModeActive
        {
            get { return (bool)GetValue(IsSelectionModeActiveProperty); }
            set { SetValue(IsSelectionModeActiveProperty, value); }
        }

        #endregion

        #region Public overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Unhooks from the previous scroll viewer, so a re-applied template does not leave two
            // viewers raising into this control.
            if (_scrollViewer != null)
                _scrollViewer.ScrollChanged -= OnScrollViewerScrollChanged;

            _scrollViewer = this.FindChild<ScrollViewer>("PART_ScrollViewer");

            if (_scrollViewer != null)
                _scrollViewer.ScrollChanged += OnScrollViewerScrollChanged;
        }

        /// <summary>
        /// Items that are already NotificationsListBoxItem instances serve as their own containers.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is NotificationsListBoxItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new NotificationsListBoxItem();
        }

        #endregion

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals, resets and moves never show the updates-ready button.
            if (e.Action != NotifyCollectionChangedAction.Add)
                return;

            if (_scrollViewer == null)
                return;

            // At the top with nothing selected, new items are simply shown and the button stays
            // hidden.
            if (_scrollViewer.VerticalOffset <= 0 && this.SelectedItem == null)
                return;

            _scrollViewer.LineDown();
            // UpdateLayout applies the one-line scroll immediately rather than on the next layout
            // pass.
            _scrollViewer.UpdateLayout();

            this.SetCurrentValue(IsUpdatesReadyButtonVisibleProperty, true);
        }

        private void OnScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Any offset above zero leaves the button as it is; only reaching the top hides it.
            if (_scrollViewer.VerticalOffset > 0)
                return;

            this.SetCurrentValue(IsUpdatesReadyButtonVisibleProperty, false);
        }

        private void OnUpdatesReadyButtonCommandExecuting()
        {
            if (_scrollViewer == null)
                return;

            // Reaching the top raises ScrollChanged at offset zero, which hides the button.
            _scrollViewer.ScrollToHome();
            _scrollViewer.UpdateLayout();
        }
    }
}
