using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Common.Extensions;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Foregrounds
{
	/// <summary>
	/// The playback tab: layouts in playback mode, their tiles playing in the layout's player.
	/// The tab shows itself (the layouts over the player); activating it with a time moves the
	/// player there, without one a player of no interval yet goes to the present less the
	/// instant playback offset.
	/// </summary>
	public class PlaybackViewModel : ForegroundViewModel
	{
		public PlaybackViewModel(ForegroundsViewModel owner)
			: base(owner, OverlayType.LayoutChangeArea)
		{
			Title = Resources.STR_PlaybackViewModel_Title;
			ToolTipTitle = Resources.STR_PlaybackViewModel_PlaybackViewModel_ToolTipTitle;
			ToolTipDescription = Resources.STR_PlaybackViewModel_PlaybackViewModel_ToolTipDescription;
			Icon = "PlaybackIcon";
			IsVisible = true;

			Layout = new LayoutViewModel { Mode = LayoutViewModelMode.Playback };
			// One empty tile until a layout is chosen.
			Layout.ActivateLayout(new Layout(null));
			ViewModel = this;
		}

		public LayoutViewModel Layout { get; }

		protected override void OnActivated(object parameters)
		{
			if (parameters is MediaPopupArgs args)
				Layout.GotoTime(args);
			else if (Layout.Player.FirstTime == default(DateTime))
				Layout.GotoTime(new MediaPopupArgs { Time = DateTime.UtcNow.AddSeconds(-CurrentDomain.ResolveService<LayoutAppearanceService>().InstantPlaybackOffset) });
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (!disposing)
				return;

			Layout.SafeDispose();
		}
	}
}
