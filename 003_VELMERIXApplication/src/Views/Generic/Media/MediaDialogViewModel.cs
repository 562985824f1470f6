using System;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Generic.Media
{
	/// <summary>
	/// A dialog with one tile that shows a channel, live or from its archive (the HTTP API's
	/// pop-up window). Activating it again shows the new channel in the same tile.
	/// </summary>
	public class MediaDialogViewModel : DialogViewModel
	{
		public MediaDialogViewModel()
		{
			Title = Properties.Resources.STR_MediaPlayerForeground_MediaPlayerForeground_Title;
			IsResizable = true;
			Layout = new LayoutViewModel();
			Layout.ActivateLayout(new Layout(null)
			{
				RowCount = 1,
				ColumnCount = 1,
				ViewPorts = new[] { new Rect(0, 0, 1, 1) },
				Sources = new ViewPortData[0]
			});
		}

		public LayoutViewModel Layout { get; private set; }

		public void ActivateLive(Channel channel)
		{
			Layout.UnmapAllViewports();
			Layout.PopupResource(channel, MediaPopupArgs.Empty);
		}

		/// <summary>
		/// The tile plays the channel's archive from time. The interval (startTime, endTime) is the
		/// player's range; the layouts' player that would keep to it is not written yet.
		/// </summary>
		public void ActivatePlayback(Channel channel, DateTime time, DateTime? startTime, DateTime? endTime)
		{
			Layout.UnmapAllViewports();
			Layout.PopupResource(channel, new MediaPopupArgs { Flags = MediaPopupFlags.Playback, Time = time });
		}

		public override void Terminate()
		{
			Layout.Dispose();
			base.Terminate();
		}

		protected override FrameworkElement CreateDefaultView()
		{
			return new MediaDialogView();
		}
	}
}
