/*
 * Drives a bulk edit of notifications: it tracks which items in the bound collection are selected,
 * offers severity and state choices, and on Apply sends update requests for the selected
 * bookmarks. The constructor listens for collection adds and removes through a
 * CollectionChangedHandler. Each added item's IsSelectedChanged is hooked, so the
 * _selectedNotifications set follows the items' own IsSelected flags. Any selection change resets
 * both choices to the shared KeepCurrentValue entry and refreshes SelectedCount and command
 * availability. Turning IsEnabled off, for example through Cancel, deselects every tracked item;
 * Dispose releases the collection handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using CentralServer;

using Microsoft.TeamFoundation.MVVM;

using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Converters;
using VELMERIX.Controls.MVVM;

using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationsMultipleEditViewModel : ViewModel, IDisposable
    {
        /// <summary>
        /// Shared by all instances as the first entry of both choice lists; it sets no Tag, so the
        /// as-casts in OnApply give null for it and the value is left unchanged.
        /// </summary>
        private static readonly ViewModel KeepCurrentValue = new ViewModel() { Title = Resources.STR_NotificationsMultipleEditViewModel_KeepCurrentValue };

        private readonly BindingCollection<NotificationViewModel> _notifications;
        /// <summary>
        /// Tracks the selected items; it changes only in the add, remove and IsSelectedChanged
        /// handlers, where Trace.Assert checks each Add or Remove actually changed the set.
        /// </summary>
        private readonly HashSet<NotificationViewModel> _selectedNotifications = new HashSet<NotificationViewModel>();
        private CollectionChangedHandler<NotificationViewModel> _notificationsCollectionChangedHandler;

        private ViewModel _selectedSeverity;
        private ViewModel _selectedState;

        public List<ViewModel> Severities { get; } = new List<ViewModel>();
        public List<ViewModel> States { get; } = new List<ViewModel>();

        public NotificationsMultipleEditViewModel(BindingCollection<NotificationViewModel> notifications)
        {
            IsEnabled = false;
            _notifications = notifications;
            _notificationsCollectionChangedHandler = new CollectionChangedHandler<NotificationViewModel>();
            _notificationsCollectionChangedHandler.ItemAdded += this.OnNotificationAdded;
            _notificationsCollectionChangedHandler.ItemRemoved += this.OnNotificationRemoved;
            // Handlers are attached before Init, so add and remove events raised for the
            // collection from then on reach this view model.
            _notificationsCollectionChangedHandler.Init(_notifications);

            this.SelectedSeverity = KeepCurrentValue;
            this.Severities.Add(this.SelectedSeverity);
            // The severity list is KeepCurrentValue followed by one entry per severity, each
            // carrying its enum value in Tag.
            this.Severities.AddRange(VELMERIX.Application.Services.Resources.Severities.Values.Select(x => this.CreateEnumViewModel(x)));

            this.SelectedState = KeepCurrentValue;
            this.States.Add(this.SelectedState);
            // BookmarkState.None is left out of the choices, so it can never be applied to a
            // selection.
            this.States.AddRange(BookmarkStates.Values.Except(BookmarkState.None).Select(x => this.CreateEnumViewModel(x)));

            this.SelectAllCommand = new RelayCommand(this.OnSelectAll);
            this.SelectNewCommand = new RelayCommand(this.OnSelectNew);
            this.ApplyCommand = new RelayCommand(this.OnApply);
            this.CancelCommand = new RelayCommand(this.OnCancel);
        }

        public int SelectedCount => _selectedNotifications.Count;
        public ViewModel SelectedSeverity
        {
            get { return _selectedSeverity; }
            set { this.SetProperty(ref _selectedSeverity, value); }
        }

        public ViewModel SelectedState
        {
            get { return _selectedState; }
            set { this.SetProperty(ref _selectedState, value); }
        }

        public ICommand SelectAllCommand { get; }
        public ICommand SelectNewCommand { get; }
        public ICommand ApplyCommand { get; }
        public ICommand CancelCommand { get; }

        /// <summary>
        /// A second call returns at once because the handler field is cleared after disposal.
        /// </summary>
        public void Dispose()
        {
            if (_notificationsCollectionChangedHandler == null)
            {
                return;
            }

            _notificationsCollectionChangedHandler.Dispose();
            _notificationsCollectionChangedHandler = null;
        }

        /// <summary>
        /// Enabling does nothing here; disabling deselects every tracked item and resets both
        /// choices. The set is copied with ToList because deselecting an item can raise
        /// IsSelectedChanged, whose handler removes that item from the set while the loop would
        /// still be enumerating it.
        /// </summary>
        protected override void OnIsEnabledChanged()
        {
            base.OnIsEnabledChanged();

            if (IsEnabled)
            {
                return;
            }

            foreach (var item in _selectedNotifications.ToList())
            {
                item.IsSelected = false;
            }

            this.ResetSelectedValues();
        }

        /// <summary>
        /// Title is the display text from EnumToStringConverter; Tag keeps the raw enum value that
        /// OnApply casts back.
        /// </summary>
        private ViewModel CreateEnumViewModel(Enum value)
        {
            return new ViewModel
                   {
                       Title = EnumToStringConverter.Convert(value),
                       Tag = value,
                   };
        }

        private void ResetSelectedValues()
        {
            this.SelectedSeverity = KeepCurrentValue;
            this.SelectedState = KeepCurrentValue;
        }

        /// <summary>
        /// Any selection change discards pending choices, so a severity picked for one selection is
        /// not carried over to another; InvalidateRequerySuggested makes WPF ask the commands again
        /// whether they can run.
        /// </summary>
        private void OnSelectionChanged()
        {
            this.ResetSelectedValues();
            this.RaisePropertyChanged("SelectedCount");
            CommandManager.InvalidateRequerySuggested();
        }

        private void OnNotificationIsSelectedChanged(object sender, EventArgs e)
        {
            var viewModel = (NotificationViewModel)sender;
            // Add or Remove runs inside the assert argument; it returns false, failing the assert,
            // when a newly selected item was already in the set or a deselected item was missing
            // from it.
            Trace.Assert(viewModel.IsSelected ? _selectedNotifications.Add(viewModel) : _selectedNotifications.Remove(viewModel));
            this.OnSelectionChanged();
        }

        private void OnNotificationAdded(object sender, CollectionChangedHandlerEventArgs<NotificationViewModel> e)
        {
            // Every added item is hooked whether or not it is selected; an item that arrives
            // already selected is counted at once.
            e.Item.IsSelectedChanged += this.OnNotificationIsSelectedChanged;
            if (e.Item.IsSelected)
            {
                Trace.Assert(_selectedNotifications.Add(e.Item));
                this.OnSelectionChanged();
            }
        }

        private void OnNotificationRemoved(object sender, CollectionChangedHandlerEventArgs<NotificationViewModel> e)
        {
            // Unhooking first means later IsSelectedChanged events from the removed item no longer
            // touch the set.
            e.Item.IsSelectedChanged -= this.OnNotificationIsSelectedChanged;
            if (e.Item.IsSelected)
            {
                Trace.Assert(_selectedNotifications.Remove(e.Item));
                this.OnSelectionChanged();
            }
        }

        /// <summary>
        /// A null command parameter means the whole collection; otherwise the parameter must be an
        /// IEnumerable, or InvalidCastException is thrown, and its elements are cast to
        /// NotificationViewModel as they are enumerated.
        /// </summary>
        private IEnumerable<NotificationViewModel> GetNotifications(object args)
        {
            return ((IEnumerable)args)?.Cast<NotificationViewModel>() ?? _notifications;
        }

        private void OnSelectAll(object args)
        {
            foreach (var item in this.GetNotifications(args))
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Adds items whose bookmark state is New to the selection; items already selected stay
        /// selected.
        /// </summary>
        private void OnSelectNew(object args)
        {
            foreach (var item in this.GetNotifications(args).Where(x => x.Bookmark.State == BookmarkState.New))
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Returns without sending anything when both choices are KeepCurrentValue. Example: with a
        /// severity picked and the state left at KeepCurrentValue, state is null, so each updatable
        /// selected bookmark gets only a severity request.
        /// </summary>
        private void OnApply()
        {
            var severity = this.SelectedSeverity.Tag as Severity?;
            var state = this.SelectedState.Tag as BookmarkState?;

            if (severity == null && state == null)
            {
                return;
            }
            
            foreach (var item in _selectedNotifications)
            {
                var bookmark = item.Bookmark;
                // Bookmarks reporting CanUpdate false get no request of either kind.
                if (bookmark.CanUpdate == false)
                {
                    continue;
                }

                if (severity != null)
                {
                    bookmark.SendUpdateSeverityRequest(severity.Value);
                }

                // The state request is also filtered per bookmark by CanChangeState, so in a mixed
                // selection some bookmarks may get only the severity request.
                if (state != null && bookmark.CanChangeState(state.Value))
                {
                    bookmark.SendUpdateStateRequest(state.Value);
                }
            }
        }

        /// <summary>
        /// Only clears IsEnabled; deselection and reset follow from OnIsEnabledChanged.
        /// </summary>
        private void OnCancel()
        {
            this.IsEnabled = false;
        }
    }
}
