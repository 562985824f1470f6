/*
 * A one-way binding converter that gives true for a non-empty Rect; ConvertBack always throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class RectNotEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                throw new ArgumentNullException();

            // The check is on the exact type, so a null or non-Rect value throws rather than
            // giving false.
            if (value.GetType() != typeof(Rect))
                throw new ArgumentException();

            return !((Rect)value).IsEmpty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
