/*
 * Builds the viewport overlay settings page. The constructor creates ten group models and fills
 * the shared OverlaysListViewModel with entries. Each entry gets a type, a group, an icon name or
 * sample title text, and a description. It then calls Initialize to load each entry's stored
 * visibility mode and to wire the hide rules between exclusive overlays. AcceptChanges hands every
 * entry's current mode back to LayoutAppearanceService through the list model's Apply. The list
 * must be assigned before Initialize runs, and no state is held here beyond the list model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VELMERIX.Application.Properties;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Settings.ViewPortOverlays
{
	/// <summary>
	/// IChangeTracking lets AcceptChanges be invoked to commit the edited modes; the commit touches
	/// every overlay, not only those the user changed.
	/// </summary>
	public class ViewPortOverlaysViewModel : ViewModel, IChangeTracking
	{
		#region Constructors

		/// <summary>
		/// The steps run in a fixed order: groups, then entries, then Initialize. Groups are
		/// created first because each entry stores a reference to its group. The list is assigned
		/// before Initialize because Initialize iterates it.
		/// </summary>
		public ViewPortOverlaysViewModel()
		{
			Title = Resources.STR_OverlaysListViewModel_Title;

			// Each group instance is shared by reference by all entries created with it, so every
			// entry in one section points to the same group object and title.
			var generalGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_GeneralGroup_Title);
			var displayStatusGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_DisplayStatusGroup_Title);
			var displayControlsGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_DisplayControlsGroup_Title);
			var ptzControlsGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_PtzControlsGroup_Title);
			var digitalPtzControlsGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_DigitalPtzControlsGroup_Title);
			var motionDetectionGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_MotionDetectionGroup_Title);
			var visualObjectsGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_VisualObjectsGroup_Title);
			var playbackGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_PlaybackGroup_Title);
			var webBrowserGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_WebBrowserGroupGroup_Title);
		    var timestampGroup = new OverlayGroupViewModel(Resources.STR_OverlaysListViewModel_TimestampGroup_Title);
			
			// Arguments are type, group, icon name (string.Empty for none), title and description.
			// Some entries use the title slot for literal sample text, such as "720P", "H.264" or
			// "24FPS". The bitrate title is built by interpolation: 712 followed by the localized
			// kilobit-per-second unit. List order is the order Initialize and Apply visit the
			// entries. The MaximizeChannel entry turns off the Always On and If Selected modes,
			// leaving Maximized Only and Always Off. The web browser and timestamp entries pass
			// their title resources as the description.
			Overlays.Overlays = new List<OverlayViewModel>
			{
				// general group
				new OverlayViewModel(OverlayType.ViewPortTitle, generalGroup, string.Empty, string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_Title_Description),
				new OverlayViewModel(OverlayType.Close, generalGroup, "ClearContentIcon", string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_Close_Description),
				new OverlayViewModel(OverlayType.StreamLock, generalGroup, "LockedIcon", string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_Lock_Description),
				new OverlayViewModel(OverlayType.CustomButtons, generalGroup, "ActionIcon", string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_UserButtons_Description),

				// display status group
				new OverlayViewModel(OverlayType.RecordingStatus, displayStatusGroup, "RecordingStatusEnabledIcon", string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_RecordingStatus_Description),
				new OverlayViewModel(OverlayType.MotionDetectionStatus, displayStatusGroup, "MotionDetectionStatusStillIcon", string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_MotionDetectionStatus_Description),
				new OverlayViewModel(OverlayType.Resolution, displayStatusGroup, string.Empty, "720P",
					Resources.STR_OverlaysListViewModel_OverlayType_VideoResolution_Description),
				new OverlayViewModel(OverlayType.Compression, displayStatusGroup, string.Empty, "H.264",
					Resources.STR_OverlaysListViewModel_OverlayType_VideoCompression_Description),
				new OverlayViewModel(OverlayType.FrameRate, displayStatusGroup, string.Empty, "24FPS",
					Resources.STR_OverlaysListViewModel_OverlayType_VideoFrameRate_Description),
				new OverlayViewModel(OverlayType.Bitrate, displayStatusGroup, string.Empty, $"712{Resources.STR_Kilobit_Per_Second}",
					Resources.STR_OverlaysListViewModel_OverlayType_VideoBitrate_Description),

				// display controls group
				new OverlayViewModel(OverlayType.InstantPlayback, displayControlsGroup, "StartInstantPlaybackIcon", string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_InstantPlaybackToggle_Description),
				new OverlayViewModel(OverlayType.PtzControls, displayControlsGroup, "PtzToggleIcon", string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzControlsToggle_Description),
				new OverlayViewModel(OverlayType.DigitalPtzControls, displayControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_DigitalPtzControlsToggle_Description),
				new OverlayViewModel(OverlayType.RemoteControl, displayControlsGroup, "DesktopInputIcon", string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_RemoteControlToggle_Description),
				new OverlayViewModel(OverlayType.MotionGrid, displayControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_MotionGridToggle_Description),
				new OverlayViewModel(OverlayType.SubstreamOption, displayControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_SubstreamModeToggle_Description),
				new OverlayViewModel(OverlayType.MaintainAspectRatio, displayControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_MaintainAspectRatioToggle_Description),
				new OverlayViewModel(OverlayType.ExportSnapshot, displayControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_ExportSnapshot_Description),
				new OverlayViewModel(OverlayType.AddBookmark, displayControlsGroup, "BookmarkIcon", string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_UserBookmark_Description),
				new OverlayViewModel(OverlayType.Audio, displayControlsGroup, "AudioActiveIcon", string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_InputAudioToggle_Description),
				new OverlayViewModel(OverlayType.Microphone, displayControlsGroup, "MicrophoneIcon", string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_OutputAudioToggle_Description),
				new OverlayViewModel(OverlayType.NotificationsPane, displayControlsGroup, "AlertsPaneIcon", string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_NotificationsToggle_Description),
			    new OverlayViewModel(OverlayType.SendtoArchiveSequence, displayControlsGroup, "SequenceExplorer16Icon", string.Empty,
			        Resources.STR_OverlaysListViewModel_OverlayType_SendToArchiveSequence_Description),
			    new OverlayViewModel(OverlayType.SendToMotionExplorer, displayControlsGroup, "MotionExplorer16Icon", string.Empty,
			        Resources.STR_OverlaysListViewModel_OverlayType_SendToMotionExplorer_Description),
			    new OverlayViewModel(OverlayType.MaximizeChannel, displayControlsGroup, string.Empty, string.Empty,
                    Resources.STR_OverlaysListViewModel_OverlayType_SwitchMaximizedChannels_Description) {
			        IsAlwaysOnModeEnabled = false,
			        IsIfSelectedModeEnabled = false
			    },

				// ptz controls group
				new OverlayViewModel(OverlayType.PtzControlsPanel, ptzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzControls_Description),
				new OverlayViewModel(OverlayType.PtzOverlay, ptzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzOverlay_Description),
				new OverlayViewModel(OverlayType.PtzOverlayIris, ptzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzOverlayIris_Description),
				new OverlayViewModel(OverlayType.PtzOverlayFocus, ptzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzOverlayFocus_Description),
				new OverlayViewModel(OverlayType.PtzOverlayZoom, ptzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzOverlayZoom_Description),
				new OverlayViewModel(OverlayType.PtzToolbar, ptzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_PtzToolbar_Description),
                new OverlayViewModel(OverlayType.PtzClassicOverlay, ptzControlsGroup, string.Empty, string.Empty,
                    Resources.STR_OverlaysListViewModel_OverlayType_PtzClassicOverlay_Description),

				// digital ptz controls group
				new OverlayViewModel(OverlayType.DigitalPtzControlsPanel, digitalPtzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_DigitalPtzControls_Description),
				new OverlayViewModel(OverlayType.DigitalPtzOverlayZoom, digitalPtzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_DigitalPtzZoom_Description),
				new OverlayViewModel(OverlayType.DigitalPtzOverlayPictureInPicture, digitalPtzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_DigitalPtzPictureInPicture_Description),
				new OverlayViewModel(OverlayType.DigitalPtzToolbar, digitalPtzControlsGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_DigitalPtzToolbar_Description),

				// motion detection group
				new OverlayViewModel(OverlayType.MotionDetectionGrid, motionDetectionGroup, string.Empty, string.Empty, 
					Resources.STR_OverlaysListViewModel_OverlayType_MotionGrid_Description),

                // visual objects group
                new OverlayViewModel(OverlayType.VisualObjects, visualObjectsGroup, string.Empty, string.Empty,
                    Resources.STR_OverlaysListViewModel_OverlayType_VisualObjects_Description),

                // playback group
				new OverlayViewModel(OverlayType.PlaybackMarker, playbackGroup, string.Empty, string.Empty,
					Resources.STR_OverlaysListViewModel_OverlayType_AutoTrackSelectionMode_Description),

				// web browser group
                new OverlayViewModel(OverlayType.WebBrowserRefresh, webBrowserGroup, "ProcessIcon", string.Empty,
                    Resources.STR_OverlayType_WebBrowserRefresh_Title),
                new OverlayViewModel(OverlayType.WebBrowserNavigateBack, webBrowserGroup, "NavigationBackIcon", string.Empty,
                    Resources.STR_OverlayType_WebBrowserNavigateBack_Title),
                new OverlayViewModel(OverlayType.WebBrowserNavigateForward, webBrowserGroup, "NavigationForwardIcon", string.Empty,
                    Resources.STR_OverlayType_WebBrowserNavigateForward_Title),

                // timestamp group
                new OverlayViewModel(OverlayType.Timestamp, timestampGroup, string.Empty, string.Empty,
					Resources.STR_OverlayType_Timestamp_Title),
			};

			// Loads each entry's stored mode from LayoutAppearanceService before subscribing its
			// hide handler. Opening the page therefore reflects saved settings without one overlay
			// forcing another to Off.
			Overlays.Initialize();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Writes the mode of every entry to LayoutAppearanceService, whether or not it was edited.
		/// </summary>
		public void AcceptChanges() {
			Overlays.Apply();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Created by the property initializer before the constructor body runs, so the constructor
		/// can set its inner Overlays list. The property itself is get-only, but the list it
		/// exposes can be replaced.
		/// </summary>
		public OverlaysListViewModel Overlays { get; } = new OverlaysListViewModel();

		public bool IsChanged { get; }

		#endregion
	}
}
