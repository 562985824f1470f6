using System;
using Quanelin.DomainResources;
using Quanelin.Helpers;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The OSD watermark text the server sets for its video (the domain's OsdWatermark
	/// resources), which the live view ports draw over their pictures; empty when it sets none.
	/// </summary>
	public class ServerOsdWatermark
	{
		private int? _identifier;
		private string _watermark = string.Empty;

		public event EventHandler WatermarkChanged;

		public string Watermark
		{
			get => _watermark;
			private set
			{
				if (_watermark == value)
				{
					return;
				}
				_watermark = value;
				WatermarkChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Takes the last watermark the server added or changed; removing that one leaves none.
		/// </summary>
		internal void Update(ObjectUpdate<OsdWatermark> update)
		{
			if (update == null)
			{
				return;
			}
			if (_identifier.HasValue && update.Removed.Contains(_identifier.Value))
			{
				Clear();
			}
			foreach (var watermark in update.Changed)
			{
				_identifier = watermark.Id;
				Watermark = watermark.Text ?? string.Empty;
			}
		}

		internal void Clear()
		{
			_identifier = null;
			Watermark = string.Empty;
		}
	}
}
