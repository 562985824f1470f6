/*
 * Formats a byte count by dividing by 1024 until it drops below 1024 or the largest unit is
 * reached. It then formats the scaled value with a localized unit suffix.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

using VELMERIX.Application;
using VELMERIX.Application.Properties;


namespace VELMERIX.Application.Views.Layouts
{
    public class LibraryItemSizeToTextConverter : IValueConverter
    {

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(string))
                throw new ArgumentException();

            // Null yields empty text rather than an exception.
            if (value == null)
                return "";

            // Only a boxed ulong is accepted; an int or long of the same value throws.
            if (value.GetType() != typeof(ulong))
                throw new ArgumentException();

            // Stored as double so the divisions keep their fractions.
            double size = (ulong) value;

            string[] suffixes = {
				Resources.STR_Short_Byte,
				Resources.STR_Short_KByte,
			    Resources.STR_Short_MByte,
				Resources.STR_Short_GByte,
				Resources.STR_Short_TByte
			};
            int suffixIndex = 0;
            // Stops at the last suffix, so 1024 terabytes or more stay in terabytes. Example: 1536
            // is divided once to 1.5 with the kilobyte suffix.
            while (suffixIndex < suffixes.Length - 1)
            {
                if (size < 1024)
                    break;
                size /= 1024;
                suffixIndex++;
            }
            return string.Format(Resources.STR_LibraryItemSizeToTextConverter_Format, size, suffixes[suffixIndex]);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
