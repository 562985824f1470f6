using System.Windows;
using ViewPortParameters;

namespace UpgradeHelpers.V68.ViewPortParameters
{
	/// <summary>
	/// The digital ptz position.
	/// </summary>
	public class DigitalPtzPosition
	{
		/// <summary>
		/// Pan and tilt start at 0.5 and zoom starts at 0, which gives a centred and unzoomed view.
		/// </summary>
		private double _pan = 0.5;
		private double _tilt = 0.5;
		private double _zoom = 0;
		private int _mode=0;
		#region public fields

		public double Pan
		{
			get
			{
				return _pan;
			}
			set
			{
				_pan = value;
			}
		} // Pan

		public double Tilt
		{
			get
			{
				return _tilt;
			}
			set
			{
				_tilt = value;
			}
		} // Tilt

		public double Zoom
		{
			get
			{
				return _zoom;
			}
			set
			{
				_zoom = value;
			}
		} // Zoom

		public int Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		} // Mode

		#endregion

		/// <summary>
		/// Copies all four values into the native struct. The pointer must be valid and writable.
		/// </summary>
		internal unsafe void Fill(CDigitalPtzPosition * d)
		{
			d->Pan = _pan;
			d->Tilt = _tilt;
			d->Zoom = _zoom;
			d->Mode = _mode;
		}// Fill
	}

	/// <summary>
	/// The map position.
	/// </summary>
	public class MapPosition
	{
		private double _x;
		private double _y;
		private double _width;
		private double _height;

		#region public fields

		/// <summary>
		/// The relative horizontal location of the top left corner of the displayed floor plan (value from 0 to 1). 
		/// </summary>
		public double X
		{
			get
			{
				return _x;
			}
			set
			{
				_x = value;
			}
		} // X

		/// <summary>
		/// The relative vertical location of the top left corner of the displayed floor plan (value from 0 to 1). 
		/// </summary>
		public double Y
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
			}
		} // Y

		/// <summary>
		/// The relative width of the displayed floor plan (value from 0 to 1).
		/// </summary>
		public double Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		} // Width

		/// <summary>
		/// The relative height of the displayed floor plan (value from 0 to 1).
		/// </summary>
		public double Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		} // Height

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MapPosition"/> class.
		/// </summary>
		/// <param name="rect">
		/// The rect.
		/// </param>
		public MapPosition(Rect rect)
		{
			// The map position keeps the rectangle's relative values unchanged, so a Rect(0.25, 0,
			// 0.5, 1) shows the middle half of the width.
			_x = rect.Left;
			_y = rect.Top;
			_width = rect.Width;
			_height = rect.Height;
		} // MapPosition
		public MapPosition()
		{} // MapPosition

		/// <summary>
		/// Writes the relative values into the native rectangle in left, top, width and height
		/// order.
		/// </summary>
		internal unsafe void Fill(CRectF * d)
		{
			d->Left = _x;
			d->Top = _y;
			d->Width = _width;
			d->Height = _height;
		}// Fill
	}

	/// <summary>
	/// The maintain aspect ratio.
	/// </summary>
	public class MaintainAspectRatio
	{
		private int _mode;

		/// <summary>
		/// Gets or sets the Maintain aspect ratio mode.
		/// </summary>
		public int Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
			}
		} // Mode

		/// <summary>
		/// Writes the mode into the caller's int. The pointer must not be null.
		/// </summary>
		internal unsafe void Fill(int *d)
		{
			*d = _mode;
		}// Fill
	}

	/// <summary>
	/// The ptz preset.
	/// </summary>
	public class PtzPreset
	{
		#region public fields

		/// <summary>
		/// Gets or sets the preset.
		/// </summary>
		public string Preset { get; set; }

		#endregion
	}

	/// <summary>
	/// The user button.
	/// </summary>
	public class UserButton
	{
		private int _id;

		/// <summary>
		/// Gets or sets the user button id
		/// </summary>
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		} // Id

		/// <summary>
		/// Writes the button id into the caller's int. The pointer must not be null.
		/// </summary>
		internal unsafe void Fill(int *d)
		{
			*d = _id;
		}// Fill
	}
}
