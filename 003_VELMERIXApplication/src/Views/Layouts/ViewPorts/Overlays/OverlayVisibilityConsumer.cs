using System;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// Follows the visibility of one overlay type in a view port for what is not an overlay itself
	/// (the controls a toggle offers, a drawing of the renderer): changed runs each time the
	/// controller sets its mode or visibility.
	/// </summary>
	public sealed class OverlayVisibilityConsumer : IOverlayVisibilityControllerConsumer
	{
		private readonly Action<OverlayVisibilityConsumer> _changed;
		private OverlayVisibilityMode _overlayVisibilityMode;
		private bool _overlayVisible;

		public OverlayVisibilityConsumer(OverlayType overlayType, Action<OverlayVisibilityConsumer> changed)
		{
			OverlayType = overlayType;
			_changed = changed;
		}

		public OverlayType OverlayType { get; private set; }

		public OverlayVisibilityMode OverlayVisibilityMode
		{
			get { return _overlayVisibilityMode; }
			set
			{
				_overlayVisibilityMode = value;
				_changed(this);
			}
		}

		public bool OverlayVisible
		{
			get { return _overlayVisible; }
			set
			{
				_overlayVisible = value;
				_changed(this);
			}
		}

		/// <summary>
		/// The settings do not hide it.
		/// </summary>
		public bool IsShown => _overlayVisibilityMode != OverlayVisibilityMode.Hidden;
	}
}
