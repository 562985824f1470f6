/*
 * Holds the text and look of a watermark overlay on top of the shared on-screen display settings.
 * The constructor sets centred, unwrapped, clipped text at font size 30 in a faint white with a
 * faint black outline. Clone makes a shallow copy for callers that adjust one set of settings
 * without touching another.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Media;
using ImageRendering;
using Srv;
using VMS.Shared;

namespace ViewPortRendering
{
	public class ViewPortWatermarkSettings : ViewPortOsdSettings
	{
		private string watermark;

		private Color outlineColor;

		private int rotationAngle;

		private bool flipVertical;

		private bool flipHorizontal;

		public string Watermark
		{
			get
			{
				return watermark;
			}
			set
			{
				watermark = value;
			}
		}

		public Color OutlineColor
		{
			get
			{
				return outlineColor;
			}
			set
			{
				outlineColor = value;
			}
		}

		public int RotationAngle
		{
			get
			{
				return rotationAngle;
			}
			set
			{
				rotationAngle = value;
			}
		}

		public bool FlipVertical
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return flipVertical;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				flipVertical = value;
			}
		}

		public bool FlipHorizontal
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return flipHorizontal;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				flipHorizontal = value;
			}
		}

		public ViewPortWatermarkSettings()
		{
			watermark = null;
			// An alpha of 63 out of 255 is about a quarter opacity. The same alpha is used for
			// this black outline and for the white text colour set below.
			Color color = Color.FromArgb(63, 0, 0, 0);
			outlineColor = color;
			rotationAngle = int.MinValue;
			flipVertical = false;
			flipHorizontal = false;
			Color color2 = Color.FromArgb(63, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			base.Color = color2;
			base.TextAlignment = ViewPortTextAlignment.Center;
			base.ParagraphAlignment = ViewPortParagraphAlignment.Center;
			base.FontSize = 30f;
			base.WordWrapping = ViewPortWordWrapping.NoWrap;
			base.ClipOutput = true;
		}

		/// <summary>
		/// The fields declared here are a string, a Color struct, an int and two bools, so the
		/// copy's own values can change without affecting the original.
		/// </summary>
		public ViewPortWatermarkSettings Clone()
		{
			return (ViewPortWatermarkSettings)MemberwiseClone();
		}
	}
}
