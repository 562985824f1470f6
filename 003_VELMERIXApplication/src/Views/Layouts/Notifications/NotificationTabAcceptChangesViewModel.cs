/*
 * Turns four buttons into events for the tab's editors. Apply and cancel each raise their event
 * and then clear IsDirty, while reset and refresh only raise theirs. The editors set IsDirty to
 * enable apply and cancel.
 */
using System;
using System.Windows.Input;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// The apply, cancel, reset and refresh buttons shared by a tab's editors. The editors mark
    /// their changes with IsDirty and act on the requests; applying or cancelling ends the edit.
    /// </summary>
    public class NotificationTabAcceptChangesViewModel : ViewModel
    {
        private bool _isDirty;

        public NotificationTabAcceptChangesViewModel()
        {
            // Apply and cancel are enabled only while IsDirty is true.
            ApplyCommand = new RelayCommand(OnApply, parameter => IsDirty);
            CancelCommand = new RelayCommand(OnCancel, parameter => IsDirty);
            // Reset and refresh are always enabled and leave IsDirty unchanged.
            ResetCommand = new RelayCommand(parameter => ResetRequested?.Invoke(this, EventArgs.Empty));
            RefreshCommand = new RelayCommand(parameter => RefreshRequested?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler ApplyRequested;

        public event EventHandler CancelRequested;

        public event EventHandler ResetRequested;

        public event EventHandler RefreshRequested;

        public bool IsDirty
        {
            get { return _isDirty; }
            set { SetProperty(ref _isDirty, value); }
        }

        public ICommand ApplyCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand ResetCommand { get; }

        public ICommand RefreshCommand { get; }

        private void OnApply(object parameter)
        {
            ApplyRequested?.Invoke(this, EventArgs.Empty);
            // IsDirty is cleared after the handlers return, so handlers still see it true; if a
            // handler throws, it stays true.
            IsDirty = false;
        }

        private void OnCancel(object parameter)
        {
            CancelRequested?.Invoke(this, EventArgs.Empty);
            IsDirty = false;
        }
    }
}
