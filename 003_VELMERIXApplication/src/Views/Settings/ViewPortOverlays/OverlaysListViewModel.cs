/*
 * Loads overlay visibility modes from LayoutAppearanceService, writes them back on Apply, and
 * keeps exclusive overlays consistent while the user edits. Overlays must be assigned before
 * Initialize or Apply, since both iterate it. Initialize subscribes only overlays whose
 * OverlayTypeAttribute lists hidden types. When such an overlay changes to any mode except Off,
 * every other overlay whose type it hides is set to Off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELMERIX.Application.Domains;
using VELMERIX.Controls.MVVM;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Shared.Visibility;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Views.Settings.ViewPortOverlays
{
	public class OverlaysListViewModel : ViewModel
	{
		#region Public Methods

		public void Initialize()
		{
			var service = CurrentDomain.ResolveService<LayoutAppearanceService>();
			foreach (var overlay in Overlays) {
				overlay.VisibilityMode = service.GetOverlayVisibilityMode(overlay.Type);

				var hideType = OverlayTypeAttribute.Get(overlay.Type).Hides;
				if (hideType == null || hideType.Length == 0) {
					continue;
				}

				// Subscribing after the stored mode is loaded means the initial load never
				// switches other overlays off.
				overlay.VisibilityModeChanged += OnOverlayVisibilityModeChanged;
			}
		}

		public void Apply()
		{
			var service = CurrentDomain.ResolveService<LayoutAppearanceService>();
			foreach (var overlay in Overlays) {
				service.SetOverlayVisibilityMode(overlay.Type, overlay.VisibilityMode);
			}
		}

		#endregion

		#region Private Methods

		private void OnOverlayVisibilityModeChanged(object sender, EventArgs e)
		{
			var overlay = (OverlayViewModel)sender;
			if (overlay.VisibilityMode == OverlayVisibilityMode.Off) {
				return;
			}

			var hideType = OverlayTypeAttribute.Get(overlay.Type).Hides;
			if (hideType == null || hideType.Length == 0) {
				Trace.Assert(false);
				return;
			}

			foreach (var another in Overlays) {
				if (another == sender) {
					continue;
				}

				if (hideType.Contains(another.Type)) {
					// This raises the other overlay's own event, but that handler returns at once
					// because the new mode is Off.
					another.VisibilityMode = OverlayVisibilityMode.Off;
				}
			}
		}

		#endregion

		#region Public Properties

		public List<OverlayViewModel> Overlays { get; set; }

		#endregion
	}
}
