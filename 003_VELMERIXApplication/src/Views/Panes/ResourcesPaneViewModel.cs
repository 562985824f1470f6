using System;
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Panes
{
	/// <summary>
	/// A pane over the servers' resources (channels, playback channels, maps): it reads them
	/// from the resources service and hands what the user opens to the frame's foregrounds.
	/// </summary>
	public abstract class ResourcesPaneViewModel : PaneViewModel
	{
		protected ResourcesPaneViewModel(ForegroundsViewModel foregrounds, OverlayType type, Guid purpose)
			: base(type, purpose)
		{
			Foregrounds = foregrounds;
		}

		public ForegroundsViewModel Foregrounds { get; }
	}
}
