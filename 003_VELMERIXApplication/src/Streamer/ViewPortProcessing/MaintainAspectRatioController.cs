using System;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using ViewPortRendering;

namespace VELMERIX.Streamer.ViewPortProcessing
{
	/// <summary>
	/// Whether the render source keeps the picture's aspect ratio or stretches it: as the layout
	/// appearance setting says at first, then as the view port's toggle sets it.
	/// </summary>
	public class MaintainAspectRatioController
	{
		private readonly ViewPortSource _source;

		public MaintainAspectRatioController(ViewPortSource source)
		{
			_source = source;
			_source.MaintainAspectRatio = CurrentDomain.ResolveService<LayoutAppearanceService>().MaintainAspectRatio;
		}

		public event EventHandler IsEnabledChanged;

		public bool IsEnabled
		{
			get { return _source.MaintainAspectRatio; }
			set
			{
				if (_source.MaintainAspectRatio == value)
					return;
				_source.MaintainAspectRatio = value;
				IsEnabledChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
