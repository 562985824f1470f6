/*
 * Toolbar view model for a live sequence that forwards the pause, previous and next commands to
 * the LayoutViewModel it receives. IsOnPause is not stored but derived from the layout's
 * IsSequenceRunning. The layout's IsSequenceRunningChanged event is the only thing that refreshes
 * it. IsWaitingForLayouts is a plain flag set from outside.
 */
using System.Windows.Input;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;
using System;

namespace VELMERIX.Application.Views.Layouts.ToolBars
{
    public class LiveSequenceViewToolBar : ViewModel
    {
        private readonly LayoutViewModel _layout;
        private bool _isWaitingForLayouts;

        public LiveSequenceViewToolBar(LayoutViewModel layout)
        {
            _layout = layout;
            _layout.IsSequenceRunningChanged += OnIsSequenceRunningChanged;
            TogglePauseSequenceCommand = new RelayCommand(OnTogglePauseSequenceCommand);
            PrevSequenceCommand = new RelayCommand(OnPrevSequenceCommand);
            NextSequenceCommand = new RelayCommand(OnNextSequenceCommand);
        }

        public ICommand TogglePauseSequenceCommand { get; }

        public ICommand PrevSequenceCommand { get; }

        public ICommand NextSequenceCommand { get; }

        public bool IsOnPause
        {
            get { return !_layout.IsSequenceRunning; }
        }

        public bool IsWaitingForLayouts
        {
            get { return _isWaitingForLayouts; }
            set { SetProperty(ref _isWaitingForLayouts, value); }
        }

        private void OnTogglePauseSequenceCommand(object obj)
        {
            // Passes the current running state, so the argument is true while the sequence runs
            // and false while it is stopped.
            _layout.PauseSequence(_layout.IsSequenceRunning);
        }

        private void OnPrevSequenceCommand(object obj)
        {
            _layout.ActivatePrevSequenceItem();
        }

        private void OnNextSequenceCommand(object obj)
        {
            _layout.ActivateNextSequenceItem();
        }

        private void OnIsSequenceRunningChanged(object sender, EventArgs e)
        {
            // Needed because IsOnPause has no backing field; without this notification, bindings
            // would keep showing the old pause state.
            RaisePropertyChanged(() => IsOnPause);
        }
    }
}
