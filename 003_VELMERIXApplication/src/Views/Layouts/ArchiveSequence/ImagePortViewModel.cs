/*
 * Holds the state and commands of one cell in the archive sequence grid. Most commands come from
 * the parent LayoutViewModel at construction, while the click, bookmark and double-click commands
 * are created here. A click raises ImagePortClicked with the cell's Index and leaves selection
 * handling to subscribers. The five selection flags are set from outside, and each change also
 * refreshes HasAnySelection. SnapshotTime is pushed into the snapshot export command so that an
 * export uses the current time value.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using VELMERIX.Application.Objects;
using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;
using VelmerixTrace = VELMERIX.Shared.Trace;

namespace VELMERIX.Application.Views.Layouts.ArchiveSequence
{
    public class ImagePortViewModel : ViewModel
 	{
		public delegate void ImagePortClickedEventHandler(object sender, ImagePortClickedEventArgs e);

        public ImagePortViewModel(LayoutViewModel parent, Rect position)
        {
            ClickedCommand = new RelayCommand( OnClickedCommand, CanClickedCommand );
            SetBookmark = new RelayCommand(OnSetBookmark);
            // These commands are the parent's own instances, so their enabling and execution
            // follow the parent.
            MakeNewSequenceCommand = parent.MakeSequenceCommand;
            MakeNewSequenceOnDblClickCommand = new RelayCommand(OnMakeNewSequenceOnDblClickCommand);
            // ExportSnapshotCommand stays null when the parent has no track, so any code that uses
            // it must check for null, as the SnapshotTime setter does.
            if(parent.Track != null)
            {
                ExportSnapshotCommand = new ExportArchiveTrackSnapshotCommand(parent.Track, default(DateTime));
            }
            ExportArchiveCommand = parent.ExportArchiveCommand;
            GoToPlaybackCommand = parent.GoToPlaybackCommand;
            Position = position;
		}

        public ICommand ClickedCommand { get; private set; }

		public ICommand SetBookmark { get; private set; }

        public ICommand MakeNewSequenceCommand { get; private set; }

        public ICommand MakeNewSequenceOnDblClickCommand { get; private set; }

        public ExportArchiveTrackSnapshotCommand ExportSnapshotCommand { get; private set; }

        public WindowRelayCommand ExportArchiveCommand { get; private set; }

        public ICommand GoToPlaybackCommand { get; private set; }

		public event ImagePortClickedEventHandler ImagePortClicked;

    	public Rect Position { get; private set; }

        private int _index;
        public int Index
        {
            get { return _index; }
            set { SetProperty(ref _index, value); }
        }

		private bool _isBookmarked;
		public bool IsBookmarked
		{
			get { return _isBookmarked; }
			set { SetProperty( ref _isBookmarked, value ); }
		}

        private DateTime _intervalBeginning;
        public DateTime IntervalBeginning
        {
            get { return _intervalBeginning; }
            set { SetProperty( ref _intervalBeginning, value ); }
        }

        private DateTime _intervalEnding;
        public DateTime IntervalEnding
        {
            get { return _intervalEnding; }
            set { SetProperty( ref _intervalEnding, value ); }
        }

        private ImageSource _snapshot;
        public ImageSource Snapshot
        {
            get { return _snapshot; }
            set { SetProperty(ref _snapshot, value); }
        }

        private DateTime _snapshotTime;
        public DateTime SnapshotTime
        {
            get { return _snapshotTime; }
            set
            {
                // The export command's time is updated only when SetProperty reports a change and
                // the command exists. Until then it keeps the default(DateTime) given in the
                // constructor.
                if (SetProperty(ref _snapshotTime, value) && ExportSnapshotCommand != null)
                {
                    ExportSnapshotCommand.Time = value;
                }
            }
        }

        private bool _isSingleSelected;
        public bool IsSingleSelected
        {
            get { return _isSingleSelected; }
			set 
			{ 
				// HasAnySelection is computed from the five flags, so each flag setter must raise
				// its change. Without this, a binding to HasAnySelection would keep a stale value.
				if (SetProperty(ref _isSingleSelected, value))
				{
					RaisePropertyChanged(() => HasAnySelection);
				}
			}
        }	
        
		private bool _isPreSelected;
        public bool IsPreSelected
        {
            get { return _isPreSelected; }
            set
            {
                if (SetProperty(ref _isPreSelected, value)) 
				{
					RaisePropertyChanged(() => HasAnySelection);
				}
            }
        }

		private bool _isFirstInSelection;
		public bool IsFirstInSelection
		{
			get { return _isFirstInSelection; }
			set
			{
				if (SetProperty(ref _isFirstInSelection, value)) 
				{
					RaisePropertyChanged(() => HasAnySelection);
				}
			}
		}
        private void OnClickedCommand(object obj)
        {
			// The null check skips the event when nobody subscribes. The arguments carry Index,
			// which stays 0 until it is set from outside.
			if (ImagePortClicked != null)
				ImagePortClicked(this, new ImagePortClickedEventArgs(Index));
		}

		private bool _isMiddleInSelection;
		public bool IsMiddleInSelection
		{
			get { return _isMiddleInSelection; }
			set
			{
                if (SetProperty(ref _isMiddleInSelection, value)) 
				{
					RaisePropertyChanged(() => HasAnySelection);
				}
			}
		}

		private bool _isLastInSelection;
		public bool IsLastInSelection
		{
			get { return _isLastInSelection; }
			set
			{
				if (SetProperty(ref _isLastInSelection, value)) 
				{
					RaisePropertyChanged(() => HasAnySelection);
				}
			}
		}

		public bool HasAnySelection
		{ 
			get 
			{ 
				return IsPreSelected || 
					IsSingleSelected || 
					IsFirstInSelection || 
					IsMiddleInSelection || 
					IsLastInSelection; 
			}		
		}

        /// <summary>
        /// Always returns true, so the click command is always enabled.
        /// </summary>
        private bool CanClickedCommand(object obj)
        {

            return true;
        }

        private void OnMakeNewSequenceOnDblClickCommand(object obj)
        {
            // A double-click starts a new sequence only for a single-selected or pre-selected
            // cell. It passes this view model as the parameter to the parent's command.
            if (IsSingleSelected || IsPreSelected)
            {
                MakeNewSequenceCommand.Execute(this);
            }
        }

        private bool _statusWithError;
        public bool StatusWithError
        {
            get { return _statusWithError; }
            set
            {
                SetProperty(ref _statusWithError, value);
            }
        }

        private string _errorText;
        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                SetProperty(ref _errorText, value);
            }
        }

		public Visibility IsBookmarkVisible
		{
			// Always Collapsed, whatever the value of IsBookmarked.
			get { return Visibility.Collapsed; }
		}

        private void OnSetBookmark(object obj)
        {
            // Flips the flag on each execution; the command parameter is ignored.
            IsBookmarked = !IsBookmarked;
        }
	}

	/// <summary>
	/// Event data for ImagePortClicked, holding the cell's Index at the moment of the click.
	/// </summary>
	public class ImagePortClickedEventArgs
	{
		public ImagePortClickedEventArgs(int index)
		{
			Index = index;
		}

		public int Index { get; private set; }
	}
}
