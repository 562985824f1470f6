/*
 * View model for a video-wall viewport that shows a map. When live video is enabled, it gets a
 * render source and a MapHost from SceneViewPortFactory. Changes to the map host's relative
 * viewport are reported as state changes through the dispatcher. The render source's digital PTZ
 * position is saved into layout data and restored from a persisted
 * DigitalPtzControllerDataContract. During that restore, change notifications are suppressed.
 */
using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Helpers;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Quanelin;
using Quanelin.DomainResources;
using Quanelin.DomainResources.ViewPortParameters;
using Quanelin.Serialization;
using Garvanex.Maps;
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts.VideoWalls
{
	public class MapViewPortViewModel : ResourceViewPortViewModel
	{
		#region Public properties
		public Map Map { get; private set; }
		public ViewPortSource RenderSource { get; private set; }
		public MapHost MapHost { get; private set; }
		public bool IsVideoWallLiveVideoEnabled { get; set; }
		#endregion

		#region Private fields
		/// <summary>
		/// Set only while OnSetPersistentData applies a restored position, so the restore is not
		/// reported back as a user change.
		/// </summary>
		private bool _suppressStateChangedNotifications;
		#endregion

		public MapViewPortViewModel(Map map, bool isVideoWallLiveVideoEnabled)
			: base(map)
		{
			Map = map;

			IsVideoWallLiveVideoEnabled = isVideoWallLiveVideoEnabled;
			if (!IsVideoWallLiveVideoEnabled)
				return;
			MapHost previewMapHost;
			RenderSource = SceneViewPortFactory.CreateMapViewPort(Map, false, out previewMapHost);
			// The handler is attached before MapHost is assigned. Disposing detaches it again.
			previewMapHost.RelativeViewPortChanged += OnMapHostRelativeViewPortChanged;
			MapHost = previewMapHost;
		}

		#region Overrides of Closeable
		protected override void Disposing()
		{
			// The handler is detached before the host is disposed, and MapHost is cleared so it is
			// neither disposed nor unsubscribed twice.
			if (MapHost != null)
			{
				MapHost.RelativeViewPortChanged -= OnMapHostRelativeViewPortChanged;
				MapHost.SafeDispose();
				MapHost = null;
			}

			RenderSource?.SafeDispose();
			RenderSource = null;

			base.Disposing();
		}
		#endregion

		#region Overrides of ViewPortViewModel
		protected override void OnGetViewPortData(LayoutViewPort data)
		{
			base.OnGetViewPortData(data);

			if (RenderSource != null)
			{
				// Pan, tilt and zoom are copied field by field from the rendering PtzPosition into
				// the layout's DigitalPtzPosition.
				PtzPosition position = RenderSource.GetDPtzPosition();
				data.SetDigitalPtzPosition(new DigitalPtzPosition { Pan = position.Pan, Tilt = position.Tilt, Zoom = position.Zoom });
			}
		}

		#endregion

		protected override void OnSetPersistentData(DataContractsStorage storage)
		{
			base.OnSetPersistentData(storage);

			DigitalPtzControllerDataContract dptz = storage.Get<DigitalPtzControllerDataContract>();
			// A missing contract, or one with IsEnabled false, leaves the current position
			// untouched.
			if (dptz == null)
				return;
			if (!dptz.IsEnabled)
				return;

			// The flag is set inside try, so finally clears it even when RenderSource is null or
			// SetDPtzPosition throws.
			try
			{
				_suppressStateChangedNotifications = true;
				if (RenderSource == null)
					return;
				RenderSource.SetDPtzPosition(new ViewPortRendering.PtzPosition(dptz.Pan, dptz.Tilt, dptz.Zoom));
			}
			finally
			{
				_suppressStateChangedNotifications = false;
			}
		}
		private void OnMapHostRelativeViewPortChanged(object sender, EventArgs e)
		{
			// The flag only suppresses events raised while SetDPtzPosition runs. An event raised
			// after finally has cleared it is still queued as a state change.
			if (_suppressStateChangedNotifications)
				return;
			CurrentDomain.Dispatcher.BeginInvoke(new Action(OnStateChanged));
		}
	}
}
