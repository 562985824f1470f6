/*
 * Turns true into Collapsed and everything else, including null and values that are not bool, into
 * Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VELMERIX.Theme.Converters
{
    /// <summary>
    /// Collapsed for true, visible for anything else.
    /// </summary>
    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Back: any Visibility other than Visible, Hidden as well as Collapsed, gives true;
            // anything else, including values that are not a Visibility, gives false.
            return value is Visibility && (Visibility)value != Visibility.Visible;
        }
    }
}
