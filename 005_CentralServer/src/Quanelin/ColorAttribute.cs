/*
 * An attribute that carries a WPF Color. The color is parsed from a string by ColorConverter,
 * built from ARGB or RGB integers, or left as transparent black by default.
 */
using System;
using System.Windows.Media;

namespace Quanelin
{
	public class ColorAttribute: Attribute
	{
		private Color _color;

		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}

		public ColorAttribute(string color)
		{
			_color=(Color) ColorConverter.ConvertFromString(color);
		}

		/// <summary>
		/// Each int is cast to byte, so in an unchecked context 300 becomes 44.
		/// </summary>
		public ColorAttribute(int alpha, int red, int green, int blue)
		{
			Color color=Color.FromArgb((byte)alpha,(byte)red,(byte)green,(byte)blue);
			_color=color;
		}

		public ColorAttribute(int red, int green, int blue)
		{
			Color color=Color.FromRgb((byte)red, (byte)green, (byte)blue);
			_color = color;
		}

		public ColorAttribute()
		{
			Color color=Color.FromArgb(0,0,0,0);
			_color=color;
		}
	}
}
