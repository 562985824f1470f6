/*
 * Turns a colour string from an external service into a WPF Color: text starting with '#' goes
 * through ColorConverter, and anything else is read as an unsigned decimal number. TryParse
 * catches every exception and reports false with a zeroed Color. Parse substitutes a default
 * instead, which is Transparent unless one is given.
 */
using System;
using System.Windows.Media;
using System.Text;

namespace Quanelin.Serialization.ExternalServices
{
    public static class ExternalServiceColorParser
    {
        public static Boolean TryParse(String str, out Color color)
        {
            try
            {
                if (!String.IsNullOrWhiteSpace(str))
                {
                    return str [0] == '#' ? TryParseHex(str, out color) : TryParseInt(str, out color);
                }
            }
            catch 
            {
            }
            color = new Color();
            return false;
        }
        public static Color Parse(String str, Color defaultColor)
        {
            Color color;
            return TryParse(str, out color) ? color : defaultColor;
        }
        public static Color Parse(String str)
        {
            return Parse(str, Colors.Transparent);
        }
        static Boolean TryParseHex(String str, out Color color)
        {
            // Strings shorter than seven characters, such as the three-digit form, are rejected
            // before conversion.
            if (str.Length >= 7)
            {
                var value = ColorConverter.ConvertFromString(str);
                if (value != null)
                {
                    color = (Color)value;
                    color.A = 255; // Note: Web#0000FF format contains transparency value while we do only RGB
                    return true;
                }
            }
            color = new Color();
            return false;
        }
        static Boolean TryParseInt(String str, out Color color)
        {
            uint value;
            if (UInt32.TryParse(str, out value))
            {
                // On a little-endian machine byte 0 is the lowest: 16711680 (0xFF0000) gives bytes
                // 00 00 FF 00, so red is 255 and green and blue are 0; the top byte is ignored.
                var rgba = BitConverter.GetBytes(value);
                color = Color.FromRgb(rgba[2], rgba[1], rgba[0]);
                return true;
            }
            color = new Color();
            return false;
        }
    }
}
