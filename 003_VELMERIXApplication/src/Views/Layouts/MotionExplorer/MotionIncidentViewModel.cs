/*
 * Holds the state of one motion-incident tile at a fixed rectangle: the archive track, the motion
 * interval and the image fetched for it. SetInterval fills the tile and starts an asynchronous
 * sample request keyed by a cookie, aborting any request still pending. OnSampleRequestCompleted
 * ignores replies whose cookie is no longer current, rejects images timed too far outside the
 * interval, and sets either the image or the error flags. Clear aborts the request and resets
 * every property. SelectCommand raises Selected only while the tile is filled.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Quanelin;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    public class MotionIncidentViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// Tolerance added on both sides of the interval when the returned image time is checked.
        /// </summary>
        private const int AllowedTimeDisalignment = 10; //seconds

        private readonly IArchiveSampleProvider _sampleProvider;

        private bool _isSelected;
        private DateTime _time;

        private ImageSource _imageSource;
        private ViewPortRendering.ViewPortSource _renderSource;

        private bool _noImageData;
        private int _error;

        private ArchiveTrack _track;
        private MotionInterval _interval;

        /// <summary>
        /// -1 means no request is outstanding; otherwise it holds the cookie from RequestSample,
        /// which the callback compares against to drop replies from superseded requests.
        /// </summary>
        private int _sampleRequestCookie = -1;
        
        private bool _isEmpty = true;
        #endregion
        #region Constructors

        public MotionIncidentViewModel(IArchiveSampleProvider sampleProvider, Rect position)
        {
            _sampleProvider = sampleProvider;
            Position = position;
            SelectCommand = new RelayCommand(OnSelect, CanSelect);
        }

        #endregion
        #region Events

        public event EventHandler Selected;

        #endregion
        #region Properties

        public Rect Position { get; private set; }

        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { SetProperty(ref _isEmpty, value, "IsEmpty"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value, "IsSelected"); }
        }

        public DateTime Time
        {
            get { return _time; }
            set { SetProperty(ref _time, value, "Time"); }
        }

        public MotionInterval Interval
        {
            get { return _interval; }
            // Keeps IsShown in step: the replaced interval is marked hidden and the new one shown,
            // with Time moved to its Beginning; a null value only hides the old one.
            set
            {
                var oldInterval = _interval;
                // Nothing else happens when SetProperty reports that the value did not change.
                if (!SetProperty(ref _interval, value, "Interval"))
                    return;
                if (oldInterval != null)
                    oldInterval.IsShown = false;
                if (value == null)
                    return;
                Time = value.Beginning;
                value.IsShown = true;
            }
        }

        public ImageSource ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value, "ImageSource"); }
        }

        public ViewPortRendering.ViewPortSource RenderSource
        {
            get { return _renderSource; }
            set { SetProperty(ref _renderSource, value, "RenderSource"); }
        }

        public bool NoImageData
        {
            get { return _noImageData; }
            set { SetProperty(ref _noImageData, value, "NoImageData"); }
        }

        public int Error
        {
            get { return _error; }
            set { SetProperty(ref _error, value, "Error"); }
        }

        public ICommand SelectCommand { get; private set; }

        #endregion
        #region Methods

        public void SetInterval(ArchiveTrack track, MotionInterval interval)
        {
            IsEmpty = false;
            
            _track = track;
            Interval = interval;

            // A previous request is aborted before a new one starts, so at most one cookie is
            // live.
            if (_sampleRequestCookie >= 0)
                _sampleProvider.AbortRequest(_sampleRequestCookie);
            // The interval must not be null, since its Beginning is read here.
            _sampleRequestCookie = _sampleProvider.RequestSample(OnSampleRequestCompleted, _track, Interval.Beginning);

            // Clears the flags left by an earlier failed sample.
            NoImageData = false;
            Error = 0;
        }

        public void Clear()
        {
            if (_sampleRequestCookie >= 0)
                _sampleProvider.AbortRequest(_sampleRequestCookie);
            _track = null;
            Interval = null;
            // Resetting the cookie makes any late reply to the aborted request fail the cookie
            // check.
            _sampleRequestCookie = -1;
            IsEmpty = true;
            IsSelected = false;
            ImageSource = null;
            NoImageData = false;
            Error = 0;
        }

        private bool CanSelect(object parameter)
        {
            // RelayCommand uses this to keep empty tiles unselectable.
            return !IsEmpty;
        }

        private void OnSelect(object parameter)
        {
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called by the sample provider with the cookie of the request it answers.
        /// </summary>
        private void OnSampleRequestCompleted(
            int cookie, 
            ArchiveSampleProviderResultStatus status,
            ImageSource imageSource,
            DateTime imageTime)
        {
            // A reply for a request replaced by SetInterval or Clear is discarded.
            if (_sampleRequestCookie != cookie)
                return;

            var delta = imageTime;
            // With Beginning at 100 s, Ending at 130 s and a 10 s tolerance, images from 90 s to
            // 140 s are accepted. Anything else counts as ErrorNoData.
            if (delta < Interval.Beginning - TimeSpan.FromSeconds(AllowedTimeDisalignment)
                || delta > Interval.Ending + TimeSpan.FromSeconds(AllowedTimeDisalignment))
                status = ArchiveSampleProviderResultStatus.ErrorNoData;

            if (status == ArchiveSampleProviderResultStatus.Successful)
                ImageSource = imageSource;
            else
            {
                NoImageData = true;
                // Error holds the numeric status of the failed request; 0 is the value that
                // SetInterval and Clear reset it to.
                Error = (int)status;
            }
        }

        #endregion
    }
}
