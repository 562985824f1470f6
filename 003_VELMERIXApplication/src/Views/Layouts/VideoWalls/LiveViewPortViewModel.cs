/*
 * View model for a video-wall viewport that shows live video from a channel. With live video
 * enabled, it creates a render source through SceneViewPortFactory, registering itself to receive
 * render notifications. That render source feeds the digital PTZ controller and the OSD watermark
 * handler, while optical PTZ and notifications are built from the channel. It then registers
 * overlay presenters for each feature. Only render-mode and digital PTZ status notifications are
 * acted on, and both are queued onto the dispatcher. Controller changes call OnStateChanged,
 * layout data is written in OnGetViewPortData and restored in OnSetPersistentData, and disposal
 * releases the render source and each controller before the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Helpers;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using Quanelin;
using Quanelin.DomainResources;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class LiveViewPortViewModel : ResourceViewPortViewModel, IManagedViewPortNotificationHandler
	{
		#region Public properties
		public Channel Channel
		{
			get;
			private set;
		}
		public ViewPortRendering.ViewPortSource RenderSource
		{
			get;
			private set;
		}
		public bool IsVideoWallLiveVideoEnabled { get; }
		#endregion

		#region IManagedViewPortNotificationHandler implementation
		/// <summary>
		/// Info, status, substream and GPS notifications are accepted and ignored. Only the
		/// render-mode and digital PTZ handlers below have bodies.
		/// </summary>
		public void OnInfo(DateTime time, ImageCodec codec, Size imageSize, bool motionStatus, RectangleF viewPortVideoRect)
		{
		}
		public void OnStatus(bool recordingStatus, int recordingError, int mainStreamBitrate, double mainStreamFps, int subStreamBitrate, double subStreamFps)
		{
		}
		public void OnSubstreamListUpdated(List<SubstreamInfo> list)
		{
		}
		public void OnCurrentSubstreamUpdated(SubstreamInfo substream)
		{
		}
		/// <summary>
		/// The mode list is applied on the dispatcher thread. The null-conditional covers a view
		/// model whose controllers were never created.
		/// </summary>
		public void OnRenderModeListUpdated(RenderModeInfoEventArgs args)
		{
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
			{
				_digitalPtzController?.SetModes(args.ModeList);
			}));
		}
		/// <summary>
		/// The dewarp flag is copied first and OnStateChanged is raised second, so listeners see
		/// the new value when they react.
		/// </summary>
		public void OnDigitalPtzStatusUpdated(DigitalPtzStatusEventArgs args)
		{
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
			{
				if (_digitalPtzController != null)
				{
					_digitalPtzController.IsDewarpEnabled = args.IsDewarpMode;
					_digitalPtzController.OnStateChanged();
				}
			}));
		}

		public void OnGpsPositionInfo(GpsPositionInfo args)
		{
		}
		#endregion

		#region Overrides of Closeable
		/// <summary>
		/// Each member is null-checked because the disabled path leaves all of them null.
		/// RenderSource is also set to null so nothing reads a disposed source after this.
		/// </summary>
		protected override void Disposing()
		{
			RenderSource?.SafeDispose();
			RenderSource = null;

			_ptzController?.SafeDispose();
			_digitalPtzController?.SafeDispose();
			_notificationsController?.SafeDispose();
			_osdWatermarkHandler?.SafeDispose();

			base.Disposing();
		}
		#endregion

		#region Private fields
		private readonly ChannelPtzController _ptzController;
		private readonly DigitalPtzController _digitalPtzController;
		private readonly ViewPortNotificationsController _notificationsController;
		private readonly RenderSourceOsdWatermarkHandler _osdWatermarkHandler;
		#endregion

		/// <summary>
		/// Returning early when live video is disabled leaves RenderSource and every controller
		/// null and adds no overlays. All the other members in this class guard against that.
		/// </summary>
		public LiveViewPortViewModel(Channel channel, bool isVideoWallLiveVideoEnabled)
			: base(channel)
		{
			Channel = channel;

			IsVideoWallLiveVideoEnabled = isVideoWallLiveVideoEnabled;
			if (!IsVideoWallLiveVideoEnabled)
				return;

			RenderSource = SceneViewPortFactory.CreateChannelViewPort(channel, this);
			// The controllers below are built from RenderSource, so a null result is reported
			// through Trace.Assert at this point.
			Trace.Assert(RenderSource != null);

			_ptzController = new ChannelPtzController(Channel);

			_digitalPtzController = new DigitalPtzController(RenderSource);
			_digitalPtzController.StateChanged += OnDigitalPtzControllerStateChanged;

			_notificationsController = new ViewPortNotificationsController(Channel);
			_notificationsController.IsEnabledChanged += OnNotificationsControllerIsEnabledChanged;

			// The watermark settings come from the channel's server and are applied to this
			// viewport's render source.
			_osdWatermarkHandler = new RenderSourceOsdWatermarkHandler(RenderSource, Channel.Server.OsdWatermark);

			Overlays.Right.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new PtzToggleViewModel(OverlayVisibilityController, _ptzController, _digitalPtzController)));

			Overlays.Center.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new PtzOverlayViewModel(OverlayVisibilityController, _ptzController)));
			Overlays.Toolbars.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new PtzToolbarViewModel(OverlayVisibilityController, _ptzController)));
			Overlays.LeftPanes.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new PtzClassicOverlayViewModel(OverlayVisibilityController, _ptzController)));

			Overlays.BelowTop.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new DigitalPtzPictureInPictureViewModel(RenderSource, _digitalPtzController)));

			Overlays.Right.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new DigitalPtzToggleViewModel(OverlayVisibilityController, _digitalPtzController)));

			// The same digitalPtzOverlay instance goes into the center presenter and into
			// DigitalPtzToolbarViewModel, so the toolbar works with the overlay that is actually
			// shown.
			var digitalPtzOverlay = new DigitalPtzOverlayViewModel(OverlayVisibilityController, _digitalPtzController);
			Overlays.Center.Add(new OverlayPresenterViewModel(OverlayVisibilityController, digitalPtzOverlay));
			Overlays.Center.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new NotificationsViewModel(_notificationsController)));

			Overlays.Toolbars.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new DigitalPtzToolbarViewModel(_digitalPtzController, digitalPtzOverlay)));

			Overlays.Right.Add(new OverlayPresenterViewModel(OverlayVisibilityController, new NotificationsToggleViewModel(_notificationsController)));

			Overlays.Right.Add(new OverlayPresenterViewModel(OverlayVisibilityController, LiveViewModel.CreateSendToMotionExplorerOverlay(Channel)));
		}
		/// <summary>
		/// Digital PTZ data and notification settings are written only when their controller exists
		/// and is enabled. Otherwise the layout data gets nothing for them, rather than a disabled
		/// entry.
		/// </summary>
		protected override void OnGetViewPortData(LayoutViewPort data)
		{
			base.OnGetViewPortData(data);

			if (_digitalPtzController != null && _digitalPtzController.IsEnabled)
				_digitalPtzController.GetData(data);

			if (_notificationsController != null && _notificationsController.IsEnabled)
				data.SetNotificationSettings(new Quanelin.DomainResources.ViewPortParameters.NotificationSettings
				{
					Enabled = true
				});
		}

		/// <summary>
		/// Each controller restores its own part from the shared storage, after the base class. The
		/// null-conditionals cover the disabled path.
		/// </summary>
		protected override void OnSetPersistentData(DataContractsStorage storage)
		{
			base.OnSetPersistentData(storage);

			_ptzController?.SetPersistentData(storage);
			_digitalPtzController?.SetPersistentData(storage);
			_notificationsController?.SetPersistentData(storage);
		}

		/// <summary>
		/// Both controller events end in OnStateChanged, so a digital PTZ change or a notifications
		/// toggle marks the viewport state as changed.
		/// </summary>
		private void OnDigitalPtzControllerStateChanged(object sender, EventArgs e)
		{
			OnStateChanged();
		}
		private void OnNotificationsControllerIsEnabledChanged(object sender, EventArgs e)
		{
			OnStateChanged();
		}
	}
}
