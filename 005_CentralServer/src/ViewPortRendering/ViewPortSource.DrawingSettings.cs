using Quanelin;

namespace ViewPortRendering
{
	/// <summary>
	/// What the renderer draws of the view port besides the picture: the date and time, the part of
	/// the picture shown (digital PTZ), the picture's aspect ratio, the motion grid and the VCA
	/// drawables. No native renderer draws the source, so it keeps them where a renderer would read
	/// them; a new source draws the date and time and the default VCA drawables, and shows the whole
	/// picture, stretched, without the motion grid.
	/// </summary>
	public partial class ViewPortSource
	{
		private PtzPosition dPtzPosition = new PtzPosition();

		public bool DateTimeDrawing { get; set; } = true;

		public bool MaintainAspectRatio { get; set; }

		public bool MotionGridVisible { get; set; }

		public VcaDrawableType VcaDrawableTypes { get; set; } = VcaDrawableType.Default;

		/// <summary>
		/// The native handle starts empty (no renderer attaches one here); Dispose releases it.
		/// </summary>
		public ViewPortSource()
		{
			m_pViewPortRender = new VMS.Shared.NativeViewPortHandle();
		}

		/// <summary>
		/// A copy: changing it does not move the view port.
		/// </summary>
		public PtzPosition GetDPtzPosition()
		{
			return new PtzPosition(dPtzPosition.Pan, dPtzPosition.Tilt, dPtzPosition.Zoom);
		}

		public void SetDPtzPosition(PtzPosition position)
		{
			dPtzPosition = new PtzPosition(position.Pan, position.Tilt, position.Zoom);
		}
	}
}
