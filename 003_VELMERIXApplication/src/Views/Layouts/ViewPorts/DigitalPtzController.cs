using System;
using System.Collections.Generic;
using VELMERIX.Application.Views.Layouts.ViewPorts.DataContracts;
using Quanelin;
using Quanelin.DomainResources;
using Quanelin.DomainResources.ViewPortParameters;
using Quanelin.Serialization;
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The digital PTZ of a view port: whether it is on and the part of the picture its render
	/// source shows (pan and tilt from 0 to 1, 0.5 the centre; zoom 0 the whole picture). Turning it
	/// off keeps the part shown; DisableAndReset shows the whole picture again.
	/// </summary>
	public class DigitalPtzController
	{
		private readonly ViewPortSource _source;
		private bool _isEnabled;

		public DigitalPtzController(ViewPortSource source)
		{
			_source = source;
			Modes = new List<RenderModeInfo>();
		}

		public event EventHandler StateChanged;

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				if (_isEnabled == value)
					return;
				_isEnabled = value;
				OnStateChanged();
			}
		}

		/// <summary>
		/// Whether the renderer dewarps the picture (a fisheye lens), as it reports.
		/// </summary>
		public bool IsDewarpEnabled { get; set; }

		/// <summary>
		/// The render modes the renderer offers for the picture, as it reports.
		/// </summary>
		public IList<RenderModeInfo> Modes { get; private set; }

		public PtzPosition Position
		{
			get { return _source.GetDPtzPosition(); }
			set
			{
				_source.SetDPtzPosition(value);
				OnStateChanged();
			}
		}

		public void SetModes(IList<RenderModeInfo> modes)
		{
			Modes = modes ?? new List<RenderModeInfo>();
			OnStateChanged();
		}

		/// <summary>
		/// Shows the whole picture.
		/// </summary>
		public void Reset()
		{
			Position = new PtzPosition();
		}

		public void DisableAndReset()
		{
			_isEnabled = false;
			Reset();
		}

		public void OnStateChanged()
		{
			StateChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Writes the part of the picture shown into the layout's view port.
		/// </summary>
		public void GetData(LayoutViewPort data)
		{
			PtzPosition position = Position;
			data.SetDigitalPtzPosition(new DigitalPtzPosition { Pan = position.Pan, Tilt = position.Tilt, Zoom = position.Zoom });
		}

		/// <summary>
		/// Restores the stored digital PTZ; its position only when it was on. Storage without the
		/// contract leaves the controller as it is.
		/// </summary>
		public void SetPersistentData(DataContractsStorage storage)
		{
			DigitalPtzControllerDataContract data = storage.Get<DigitalPtzControllerDataContract>();
			if (data == null)
				return;

			IsEnabled = data.IsEnabled;
			if (data.IsEnabled)
				Position = new PtzPosition(data.Pan, data.Tilt, data.Zoom);
		}
	}
}
