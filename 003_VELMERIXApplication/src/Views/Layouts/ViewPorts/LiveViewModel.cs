/*
 * Builds a channel's live tile. The constructor creates the render source from the channel, then a
 * channel PTZ controller, a digital PTZ controller on that render source and a notifications
 * controller, plus an OSD watermark handler when the channel has a server. Renderer reports of
 * render modes and dewarp status are queued onto the dispatcher before they reach the digital PTZ
 * controller, whose StateChanged drives its overlays. The overlays are created with these shared
 * controllers. Restoring persistent data and disposing both go through all of the controllers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quanelin;
using Quanelin.Serialization;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Helpers;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;
using Channel = VELMERIX.Application.Services.Resources.Channel;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The live tile of a channel in a layout: its render source, with the PTZ, digital PTZ and
	/// notifications controllers and their overlays, as the video wall's live tile has them.
	/// </summary>
	public class LiveViewModel : ViewPortViewModel, IViewPortResourceAware, IManagedViewPortNotificationHandler
	{
		/// <summary>
		/// Owned by the tile and disposed with it. It unsubscribes from the channel's
		/// PermittedCapabilitiesChanged when disposed.
		/// </summary>
		private readonly ChannelPtzController _ptzController;
		private readonly DigitalPtzController _digitalPtzController;
		private readonly ViewPortNotificationsController _notificationsController;
		/// <summary>
		/// Null when the channel has no server.
		/// </summary>
		private readonly RenderSourceOsdWatermarkHandler _osdWatermarkHandler;

		public LiveViewModel(ViewPortContainerViewModel container, Channel channel)
			: base(container)
		{
			IsEmpty = false;
			Channel = channel;
			SetTitleSource<Channel, string>(channel, x => x.Title);

			// Must run before the digital PTZ controller is built, because that controller reads
			// and writes its position through this RenderSource.
			RenderSource = SceneViewPortFactory.CreateChannelViewPort(channel, this);
			_ptzController = new ChannelPtzController(channel);
			// The channel PTZ controller is the one the base view port exposes as active.
			ActivePtzController = _ptzController;
			_digitalPtzController = new DigitalPtzController(RenderSource);
			_notificationsController = new ViewPortNotificationsController(channel);
			if (channel.Server != null)
				_osdWatermarkHandler = new RenderSourceOsdWatermarkHandler(RenderSource, channel.Server.OsdWatermark);
		}

		public Channel Channel { get; }

		public Resource Resource => Channel;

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

		public void OnRenderModeListUpdated(RenderModeInfoEventArgs args)
		{
			// BeginInvoke only queues the work, so SetModes and the StateChanged handlers of the
			// overlays run later on the dispatcher thread. A null mode list becomes an empty one.
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() => _digitalPtzController.SetModes(args.ModeList)));
		}

		public void OnDigitalPtzStatusUpdated(DigitalPtzStatusEventArgs args)
		{
			CurrentDomain.Dispatcher.BeginInvoke(new Action(() =>
			{
				// Setting IsDewarpEnabled raises no event, so OnStateChanged is called afterwards
				// to refresh the overlays that read it.
				_digitalPtzController.IsDewarpEnabled = args.IsDewarpMode;
				_digitalPtzController.OnStateChanged();
			}));
		}

		public void OnGpsPositionInfo(GpsPositionInfo args)
		{
		}

		protected override void OnGetOverlays(OverlayVisibilityController controller, Overlays overlays)
		{
			// Within each overlay group, overlays appear in the order they are added.
			base.OnGetOverlays(controller, overlays);

			// The toggle gets both controllers, the channel PTZ and the digital PTZ.
			overlays.Right.Add(new PtzToggleViewModel(controller, _ptzController, _digitalPtzController));
			overlays.Center.Add(new PtzOverlayViewModel(controller, _ptzController));
			overlays.Toolbars.Add(new PtzToolbarViewModel(controller, _ptzController));
			overlays.LeftPanes.Add(new PtzClassicOverlayViewModel(controller, _ptzController));
			overlays.BelowTop.Add(new DigitalPtzPictureInPictureViewModel(RenderSource, _digitalPtzController));
			overlays.Right.Add(new DigitalPtzToggleViewModel(controller, _digitalPtzController));
			// The digital PTZ toolbar acts on this same overlay.
			var digitalPtzOverlay = new DigitalPtzOverlayViewModel(controller, _digitalPtzController);
			overlays.Center.Add(digitalPtzOverlay);
			overlays.Center.Add(new NotificationsViewModel(_notificationsController));
			overlays.Toolbars.Add(new DigitalPtzToolbarViewModel(_digitalPtzController, digitalPtzOverlay));
			overlays.Right.Add(new NotificationsToggleViewModel(_notificationsController));
			overlays.Right.Add(CreateSendToMotionExplorerOverlay(Channel));
			// The tile's snapshot, where a control panel tile has its own.
			overlays.Right.Add(new CommandViewModel(OverlayType.ExportSnapshot) { Command = ExportSnapshotCommand });
		}

		/// <summary>
		/// The overlay that shows the channel in the motion explorer tab (the video wall's live tile has it too).
		/// </summary>
		internal static CommandViewModel CreateSendToMotionExplorerOverlay(Channel channel)
		{
			// The command resolves WindowService each time it runs, not when the overlay is built.
			return new CommandViewModel(OverlayType.SendToMotionExplorer)
			{
				Command = new RelayCommand(p => CurrentDomain.ResolveService<WindowService>().GetPrimaryFrameForegrounds().SendToMotionExplorer(channel))
			};
		}

		protected override void OnSetPersistentData(DataContractsStorage storage)
		{
			// Each controller reads its own contract from the same storage. A controller whose
			// contract is missing keeps its current state.
			base.OnSetPersistentData(storage);

			// Restored PTZ is turned on only if the channel permits a PTZ operation at this
			// moment, because IsEnabled is clamped by IsAvailable.
			_ptzController.SetPersistentData(storage);
			// The stored position is applied only when digital PTZ was stored as on.
			_digitalPtzController.SetPersistentData(storage);
			_notificationsController.SetPersistentData(storage);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing the PTZ controller removes the channel's handler. Without it the
				// channel would keep referencing the controller and raising its events.
				_ptzController.SafeDispose();
				_digitalPtzController.SafeDispose();
				_notificationsController.SafeDispose();
				_osdWatermarkHandler.SafeDispose();
			}

			base.Dispose(disposing);
		}
	}
}
