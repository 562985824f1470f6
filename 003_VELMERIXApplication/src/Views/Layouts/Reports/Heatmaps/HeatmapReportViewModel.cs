/*
 * Drives a heatmap report for an archive track that has motion data. Activating a channel or track
 * requests one sample image from an archive sample provider; once it loads, the user picks a date
 * interval, weekdays and an optional time-of-day range and starts a heatmap provider, which
 * reports progress and its result through events. A finished heatmap can be exported as a JPEG
 * made from the image and the heatmap. CurrentState decides which commands are enabled, and
 * replies from superseded requests are dropped by comparing a request cookie or the event sender.
 * The date interval selection is loaded from the window service in the constructor and saved back
 * in Dispose, keyed by this report's location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using CentralServer;
using GARVANEX.Drawing;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Layouts.Dialogs;
using VELMERIX.Application.Views.Panes;
using VELMERIX.Application.Views.Panes.ResourcesPanes.Playback;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.Dialogs.ExportWizard;
using VELMERIX.Application.Views.Layouts.Dialogs.ExportWizard.Pages;
using VELMERIX.Application.Views.Types;
using ManagedReports.Heatmaps;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Components;
using VELMERIX.Application.Components.DataContracts;

namespace VELMERIX.Application.Views.Layouts.Reports.Heatmaps
{
   /// \ingroup HeatmapReportGroup
   public class HeatmapReportViewModel : ReportViewModel, IDisposable
   {
      /// \ingroup HeatmapReportGroup
      public enum State
      {
         /// <summary>
         /// TrackSelection is the enum's zero value, so a new instance starts here until a track is
         /// activated or after Clear.
         /// </summary>
         TrackSelection,
         /// <summary>
         /// Set by UpdateSample. The sample callback then moves to LoadingImageError on a failure
         /// status or to Ready on success.
         /// </summary>
         LoadingImage,
         LoadingImageError,
         /// <summary>
         /// Held only while a heatmap provider exists. A response or a cancel returns the state to
         /// Ready.
         /// </summary>
         GeneratingHeatmap,
         Ready
      }

      public HeatmapReportViewModel(ForegroundsViewModel foregrounds)
         : base(foregrounds)
      {
         Icon = @"HeatmapIcon";
         Title = Properties.Resources.STR_Reports_HeatmapReportViewModel_Title;
         ToolTipTitle = Properties.Resources.STR_Reports_HeatmapReportViewModel_ToolTipTitle;
         ToolTipDescription = Properties.Resources.STR_Reports_HeatmapReportViewModel_ToolTipDescription;
         Panes.Add(foregrounds.GenericPanes.PlaybackChannelsPane);
         IsAvailable = true;
         _sampleProvider = new ArchiveSampleProvider();

         // These one-day defaults are set before LoadPersistentState so that saved data for this
         // location can overwrite them. With no saved data, the load returns early and the
         // defaults stay.
         DateIntervalSelection.TimeUnitCount = 1;
         DateIntervalSelection.Mode = Components.TimeIntervalSelectionMode.Days;
         LoadPersistentState();

         // The exact interval is set after loading, so it always starts as a single day, today's
         // UTC date, and replaces any exact interval the loaded data may have set.
         DateTime date = DateTime.UtcNow.Date;

         DateIntervalSelection.ExactTimeInterval = new TimeInterval(date, date);

         SetImageTimeCommand = new WindowRelayCommand(OnSetImageTime, CanSetImageTime);
         IncreaseImageTimeCommand = new RelayCommand(OnIncreaseImageTime, CanIncraseDecreaseImageTime);
         DecreaseImageTimeCommand = new RelayCommand(OnDecreaseImageTime, CanIncraseDecreaseImageTime);

         // Creating the collection here means the null check in OnResetFilters is skipped on this
         // first call.
         SelectedDaysOfWeek = new BindingCollection<DayOfWeek>();
         // Starts with all seven days selected and both day times at zero, so UseDayTime is false.
         OnResetFilters();
         ResetFiltersCommand = new RelayCommand(OnResetFilters);

         GenerateHeatmapCommand = new WindowRelayCommand(OnGenerateHeatmap, CanGenerateHeatmap);
         CancelHeatmapGenerationCommand = new RelayCommand(OnCancelHeatmapGenerationCommand, CanCancelHeatmapGenerationCommand);
         ExportHeatmapCommand = new WindowRelayCommand(OnExportHeatmap, CanExportHeatmap);
      }

      #region Dispose members

      public void Dispose()
      {
         // Saves state first. The pending request must be aborted before the sample provider is
         // disposed, because the abort uses that provider.
         SavePersistentState();

         AbortSampleProviderRequest();
         _sampleProvider.SafeDispose();
         ReleaseHeatmapProvider();
      }

      #endregion

      #region ReportViewModel members

      /// <summary>
      /// Activation is refused while an image is loading or a heatmap is being generated. This
      /// keeps GetMotionArchiveTrack from seeing types other than Channel and ArchiveTrack, which
      /// it would reject with an exception.
      /// </summary>
      public override bool CanActivateObject(object obj)
      {
         switch (CurrentState)
         {
            case State.TrackSelection:
            case State.LoadingImageError:
            case State.Ready:
               return obj is Channel ||
                      obj is ArchiveTrack;

            default:
               return false;
         }
      }

      public override void ActivateObject(object sender, object obj)
      {
         // Returns null when neither the track nor any track of the channel has motion. In that
         // case a warning is shown and the current state stays as it is.
         ArchiveTrack motionTrack = GetMotionArchiveTrack(obj);
         if (motionTrack == null)
         {
            string message = obj is Channel ?
               Properties.Resources.STR_MotionExplorer_ChannelNoMotion :
               Properties.Resources.STR_MotionExplorer_ArchiveTrackNoMotion;
            MessageBox.Show(sender, message, Properties.Resources.STR_MotionExplorer_NoMotionWarningTitle,
               System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning
            );
         }
         else
         {
            Track = motionTrack;
            // Clears any heatmap from the previous track so it cannot be exported against the new
            // one.
            Heatmap = null;
            DateTime time = DateTime.Now;
            // Requests the frame at today's local noon, converted to UTC. For example, local 09:40
            // becomes 12:00 local on the same date, then that moment in UTC.
            time = time.Date + TimeSpan.FromHours(12);
            UpdateSample(time.ToUniversalTime());
         }
      }

      public override void Clear()
      {
         // Aborting resets the cookie to -1, so a sample callback that arrives later no longer
         // matches and is ignored.
         AbortSampleProviderRequest();
         ReleaseHeatmapProvider();
         Track = null;
         Image = null;
         Heatmap = null;
         HeatmapProgress = 0;
         ErrorMessage = string.Empty;
         CurrentState = State.TrackSelection;
      }

      #endregion

      #region Observable properties

      public State CurrentState
      {
         get
         {
            return _currentState;
         }
         set
         {
            // Requery runs only when the state actually changes. Every Can* handler reads
            // CurrentState, so WPF must re-evaluate the command buttons at that point.
            if (SetProperty(ref _currentState, value))
            {
               CommandManager.InvalidateRequerySuggested();
            }
         }
      }
      
      public string ErrorMessage
      {
         get
         {
            return _errorMessage;
         }
         set
         {
            SetProperty(ref _errorMessage, value);
         }
      }

      public ArchiveTrack Track
      {
         get
         {
            return _track;
         }

         set
         {
            SetProperty(ref _track, value);
         }
      }

      public ImageSource Image
      {
         get
         {
            return _image;
         }

         set
         {
            SetProperty(ref _image, value);
         }
      }

      /// <summary>
      /// DateTime.MinValue means no loaded image. UpdateSample sets it while a sample loads, and
      /// the step commands are disabled for as long as it holds.
      /// </summary>
      public DateTime ImageTime
      {
         get
         {
            return _imageTime;
         }

         set
         {
            SetProperty(ref _imageTime, value);
         }
      }

      public WindowRelayCommand SetImageTimeCommand
      {
         get;
         private set;
      }

      public ICommand IncreaseImageTimeCommand
      {
         get;
         private set;
      }

      public ICommand DecreaseImageTimeCommand
      {
         get;
         private set;
      }

      public Heatmap Heatmap
      {
         get
         {
            return _heatmap;
         }

         set
         {
            SetProperty(ref _heatmap, value);
         }
      }

      public int HeatmapProgress
      {
         get
         {
            return _heatmapProgress;
         }

         set
         {
            SetProperty(ref _heatmapProgress, value);
         }
      }

      /// <summary>
      /// Since and Till are recomputed from DateIntervalSelection on every read and raise no change
      /// notification of their own.
      /// </summary>
      public DateTime Since
      {
         get
         {
            return DateIntervalSelection.GetInterval().FirstTime;
         }
      }

      public DateTime Till
      {
         get
         {
            return DateIntervalSelection.GetInterval().LastTime;
         }
      }

      public DateIntervalSelectionViewModel DateIntervalSelection { get; } = new DateIntervalSelectionViewModel();

      public BindingCollection<DayOfWeek> SelectedDaysOfWeek
      {
         get;
         private set;
      }

      public TimeSpan DayTimeSince
      {
         get
         {
            return _dayTimeSince;
         }
         set
         {
            SetProperty(ref _dayTimeSince, value);
         }
      }

      public TimeSpan DayTimeTill
      {
         get
         {
            return _dayTimeTill;
         }
         set
         {
            SetProperty(ref _dayTimeTill, value);
         }
      }

      public bool UseDayTime
      {
         get{
            // Either bound being non-zero turns on the time-of-day filter. For example,
            // DayTimeSince 08:00 with DayTimeTill zero still gives true.
            return DayTimeSince != TimeSpan.Zero || DayTimeTill != TimeSpan.Zero;
         }
      }

      public ICommand ResetFiltersCommand
      {
         get;
         private set;
      }

      public WindowRelayCommand GenerateHeatmapCommand
      {
         get;
         private set;
      }

      public ICommand CancelHeatmapGenerationCommand
      {
         get;
         private set;
      }

      public WindowRelayCommand ExportHeatmapCommand
      {
         get;
         private set;
      }

      #endregion

      #region Auxilliary Methods

      private string GetHeatmapShortTitle()
      {
         // Needs a track, a finished heatmap and the request that produced it. The dates come from
         // that request, which already spans whole days.
         if (Track == null || Heatmap == null || _heatmapRequest == null)
         {
            throw new InvalidOperationException();
         }

         return string.Format(
           "{0}, {1} - {2}",
           Track.FullTitle,
           _heatmapRequest.From.ToShortDateString(),
           _heatmapRequest.To.ToShortDateString()
         );
      }

      private string GetHeatmapTitle()
      {
         return string.Format(
            Properties.Resources.STR_Reports_HeatmapReportViewModel_ExportReportTitleFormat,
            GetHeatmapShortTitle()
         );
      }

      #endregion

      #region Set ImageTime Event Handlers

      private bool CanSetImageTime(object sender, object parameter)
      {
         return CurrentState != State.GeneratingHeatmap;
      }

      private void OnSetImageTime(object sender, object parameter)
      {
         // The dialog starts at the shown image's time, or at the current UTC time when no image
         // is loaded. Cancelling it leaves the image and state unchanged.
         var goToTimeViewModel = new GoToTimeViewModel(ImageTime != DateTime.MinValue ? ImageTime : DateTime.UtcNow);
         var dialog = new Dialog(sender, new GoToTimeView(), goToTimeViewModel);
         if (!dialog.ShowDialog())
         {
            return;
         }

         UpdateSample(goToTimeViewModel.Time);
      }

      private bool CanIncraseDecreaseImageTime(object parameter)
      {
         return ImageTime != DateTime.MinValue && CurrentState != State.GeneratingHeatmap;
      }

      private void OnIncreaseImageTime(object parameter)
      {
         // Steps one hour from the loaded frame. UpdateSample resets ImageTime to MinValue, so
         // both step commands stay disabled until the new frame arrives.
         UpdateSample(ImageTime + TimeSpan.FromHours(1));
      }

      private void OnDecreaseImageTime(object parameter)
      {
         UpdateSample(ImageTime - TimeSpan.FromHours(1));
      }

      #endregion

      #region Filters

      private void OnResetFilters()
      {
         if (SelectedDaysOfWeek == null)
         {
            SelectedDaysOfWeek = new BindingCollection<DayOfWeek>();
         }

         // Reset takes every DayOfWeek value, so the filter covers all seven days again.
         SelectedDaysOfWeek.Reset((DayOfWeek[])Enum.GetValues(typeof(DayOfWeek)));
         DayTimeSince = TimeSpan.Zero;
         DayTimeTill = TimeSpan.Zero;
      }

      #endregion

      #region Image Request

      private void AbortSampleProviderRequest()
      {
         // A negative cookie means no request is pending, so there is nothing to abort.
         if (_sampleRequestCookie < 0)
         {
            return;
         }

         _sampleProvider.AbortRequest(_sampleRequestCookie);
         _sampleRequestCookie = -1;
      }

      /// <summary>
      /// Aborts any earlier request before issuing a new one. The returned cookie is what
      /// OnSampleRequestCompleted later compares against, so only the latest request can update the
      /// view. Throws when no track is set.
      /// </summary>
      private void UpdateSample(DateTime time)
      {
         if (Track == null)
         {
            throw new InvalidOperationException();
         }

         AbortSampleProviderRequest();
         _sampleRequestCookie = _sampleProvider.RequestSample(OnSampleRequestCompleted, Track, time);
         Image = null;
         ImageTime = DateTime.MinValue;
         CurrentState = State.LoadingImage;
         ErrorMessage = string.Empty;
      }

      private void OnSampleRequestCompleted(int cookie, Quanelin.ArchiveSampleProviderResultStatus status, ImageSource imageSource, DateTime imageTime)
      {
         // Drops completions of aborted or superseded requests, because their cookie no longer
         // matches the stored one.
         if (_sampleRequestCookie != cookie)
         {
            return;
         }

         if (status != Quanelin.ArchiveSampleProviderResultStatus.Ok)
         {
            // The failure status is cast to an int error code and turned into a user-facing
            // message. The image stays null.
            ErrorMessage = CSException.GetErrorMessage((int)status);
            CurrentState = State.LoadingImageError;
         }
         else
         {
            Image = imageSource;
            ImageTime = imageTime;
            CurrentState = State.Ready;
         }
      }

      #endregion

      #region Heatmap Request

      private void ReleaseHeatmapProvider()
      {
         if (_heatmapProvider == null)
         {
            return;
         }

         // Handlers are detached before Dispose so that no further progress or response event
         // reaches this instance. Once the field is null, later calls return early.
         _heatmapProvider.ResponseReceived -= OnHeatmapProviderResponseReceived;
         _heatmapProvider.ProgressChanged -= OnHeatmapProviderProgressChanged;

         _heatmapProvider.Dispose();
         _heatmapProvider = null;
      }

      private bool CanGenerateHeatmap(object sender, object parameter)
      {
         // Requires a loaded image. Failed image loads and running generations keep the command
         // disabled.
         return CurrentState == State.Ready;
      }

      private void OnGenerateHeatmap(object sender, object parameter)
      {
         // Only one provider may exist at a time. Cancel, a response and a failed Send all release
         // it first.
         if (_heatmapProvider != null)
         {
            throw new InvalidOperationException();
         }

         if (Track == null)
         {
            throw new InvalidOperationException();
         }

         Heatmap = null;
         HeatmapProgress = 0;
         ErrorMessage = string.Empty;

         DateTime since = DateIntervalSelection.ExactTimeInterval.FirstTime;
         DateTime till = DateIntervalSelection.ExactTimeInterval.LastTime;

         // The corrected bounds are written back to the selection, so the UI shows the same
         // interval that GetInterval then uses.
         DateTimeUtils.CorrectInterval(ref since, ref till, false);
         DateIntervalSelection.ExactTimeInterval = new TimeInterval(since, till);
         TimeInterval interval = DateIntervalSelection.GetInterval();

         // Widens the range to whole days. For example, a last time of 15:30 on day D gives a till
         // of D 00:00 plus one day minus 1 ms, which is 23:59:59.999 on D.
         since = interval.FirstTime.Date;
         till = interval.LastTime.Date + TimeSpan.FromDays(1) - TimeSpan.FromMilliseconds(1);

         // The weekday set is copied, so changing the filter while generating does not alter this
         // request. The request is kept for the export titles.
         _heatmapRequest = new Quanelin.HeatmapProviderRequest
         {
            From = since,
            To = till,
            WeekDays = new HashSet<DayOfWeek>(SelectedDaysOfWeek),
            FromTime = DayTimeSince,
            ToTime = DayTimeTill
         };

         _heatmapProvider = new HeatmapProvider(Track);
         // Handlers are attached before Send so that no event raised once the request is sent is
         // missed.
         _heatmapProvider.ResponseReceived += OnHeatmapProviderResponseReceived;
         _heatmapProvider.ProgressChanged += OnHeatmapProviderProgressChanged;

         try
         {
            _heatmapProvider.Send(_heatmapRequest);
            // The state switches only after Send returns. If Send throws, the provider is
            // released, the state stays Ready and the error is shown.
            CurrentState = State.GeneratingHeatmap;
         }
         catch(Exception exception)
         {
            ReleaseHeatmapProvider();
            MessageBox.ShowError(sender, exception);
         }
      }

      private bool CanCancelHeatmapGenerationCommand(object obj)
      {
         return CurrentState == State.GeneratingHeatmap;
      }

      private void OnCancelHeatmapGenerationCommand(object obj)
      {
         // Releasing detaches the handlers, so a result that arrives late is never applied.
         // Heatmap stays null because it was cleared when generation started.
         ReleaseHeatmapProvider();
         CurrentState = State.Ready;
      }

      private void OnHeatmapProviderResponseReceived(object sender, HeatmapProviderResponseReceivedEventArgs e)
      {
         // Ignores events from a provider that has since been released or replaced.
         if (sender != _heatmapProvider)
         {
            return;
         }

         // Released before the result is handled, so a new generation can start from Ready. On
         // error, the message is shown and the heatmap stays null.
         ReleaseHeatmapProvider();
         if (e.Error != null)
         {
            ErrorMessage = e.Error.Message;
            CurrentState = State.Ready;
            return;
         }

         Heatmap = e.Heatmap;
         CurrentState = State.Ready;
      }

      private void OnHeatmapProviderProgressChanged(object sender, HeatmapProviderProgressChangedEventArgs e)
      {
         if (sender != _heatmapProvider)
         {
            return;
         }

         HeatmapProgress = e.Progress;
      }

      #endregion

      #region Export

      private bool CanExportHeatmap(object sender, object parameter)
      {
         // Both the image and the heatmap are required, because the JPEG is built from both.
         return CurrentState == State.Ready &&
                Image != null &&
                Heatmap != null;
      }

      private void OnExportHeatmap(object sender, object parameter)
      {
         // The file name uses the long, resource-formatted title, while the exported image carries
         // the short one. JPEG is the only type offered, so the callback ignores its type
         // argument.
         var viewState = new ExportReport()
         {
            DefaultFileName = GetHeatmapTitle(),
            Types = new[] { ExportReportType.Jpeg },
            OnExporting = type =>
            {
               return HeatmapExporting.ExportJpeg(Image, Heatmap, GetHeatmapShortTitle());
            }
         };
         viewState.Export(sender);
      }

      #endregion

      #region PersistentState

      private void SavePersistentState()
      {
         WindowService windowService = CurrentDomain.ResolveService<WindowService>();
         // Reuses the existing contract so that entries stored for other locations are kept. Only
         // this location's entry is overwritten before the contract is stored again.
         TimeIntervalSelectionsDataContract dataContract = windowService.GetCustomDataContract<TimeIntervalSelectionsDataContract>() ??
                                                           new TimeIntervalSelectionsDataContract();
         TimeIntervalSelectionDataContract dataContractPublic = DateIntervalSelection.GetPersistentData();
         dataContract.TimeIntervalSelections[(int)Location] = dataContractPublic;

         windowService.AddCustomDataContract(dataContract);
      }

      private void LoadPersistentState()
      {
         TimeIntervalSelectionsDataContract dataContract = CurrentDomain.ResolveService<WindowService>().GetCustomDataContract<TimeIntervalSelectionsDataContract>();
         if (dataContract == null)
         {
            return;
         }

         TimeIntervalSelectionDataContract dataContractPublic;
         // When there is no contract or no entry for this location, the current selection is left
         // untouched.
         if (!dataContract.TimeIntervalSelections.TryGetValue((int)Location, out dataContractPublic))
         {
            return;
         }

         DateIntervalSelection.SetPersistentData(dataContractPublic);
      }

      #endregion

      #region Helpers

      private static ArchiveTrack GetMotionArchiveTrack(object obj)
      {
         var archiveTrack = obj as ArchiveTrack;
         if (archiveTrack != null)
         {
            // A track without motion gives null rather than falling back to another track.
            return archiveTrack.HasMotion ? archiveTrack : null;
         }

         var channel = obj as Channel;
         if (channel == null)
         {
            // Any object that is neither a track nor a channel is rejected.
            throw new ArgumentException();
         }

         // The default track, preferring the primary one, is checked first, then every track of
         // the channel in order. The first with motion wins, or null if none has it.
         var tracks = new List<ArchiveTrack>
         {
            channel.ArchiveTracks.GetDefault(ArchiveTrackCollection.GetDefaultOptions.PreferPrimary)
         };
         tracks.AddRange(channel.ArchiveTracks);
         return tracks.FirstOrDefault(x => x.HasMotion);
      }

      #endregion

      /// <summary>
      /// Key under which this report's interval selection is persisted, separate from other report
      /// locations.
      /// </summary>
      private static readonly TimeIntervalSelectionUsageLocation Location = TimeIntervalSelectionUsageLocation.HeatmapReports;

      private readonly IArchiveSampleProvider _sampleProvider;
      /// <summary>
      /// -1 means no sample request is pending. It is reset by AbortSampleProviderRequest.
      /// </summary>
      private int _sampleRequestCookie = -1;
      private HeatmapProvider _heatmapProvider;
      /// <summary>
      /// Kept after generation finishes so that the export titles can show the requested day range.
      /// </summary>
      private Quanelin.HeatmapProviderRequest _heatmapRequest;
      private State _currentState;
      private string _errorMessage;
      private ArchiveTrack _track;
      private ImageSource _image;
      private DateTime _imageTime;
      private Heatmap _heatmap;
      private int _heatmapProgress;
      private TimeSpan _dayTimeSince;
      private TimeSpan _dayTimeTill;
   }
}
