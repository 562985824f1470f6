using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VELMERIX.Controls.Converters
{
    /// <summary>
    /// Visible when the value equals the converter parameter, else collapsed. A text parameter is
    /// read as a T, e.g. "0" for an int or "Video" for an enum.
    /// </summary>
    public class ValueEqualsParameterVisibilityConverter<T> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, GetParameter(parameter)) == IsVisibleWhenEqual ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        protected virtual bool IsVisibleWhenEqual
        {
            get { return true; }
        }

        private static object GetParameter(object parameter)
        {
            var text = parameter as string;
            if (text == null || typeof(T) == typeof(string))
                return parameter;
            return TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }
    }

    /// <summary>
    /// Collapsed when the value equals the converter parameter, else visible.
    /// </summary>
    public class ValueNotEqualsParameterVisibilityConverter<T> : ValueEqualsParameterVisibilityConverter<T>
    {
        protected override bool IsVisibleWhenEqual
        {
            get { return false; }
        }
    }
}
