/*
 * Decides a button's visibility from three bound values read in order: a direction flag, the
 * current time and a found time. The button shows only when a found time exists and lies on the
 * side of the current time that the flag selects.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace VELMERIX.Application.Views.Layouts
{
    public class FindCaretButtonVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] valuesParam, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(Visibility))
                throw new ArgumentException();

            var values = new VELMERIX.Common.MultiValueConverterValues(valuesParam);

            // Returns collapsed before the typed reads below whenever the helper reports an unset
            // or null bound value.
            if (values.FindNotSetOrNull())
                return Visibility.Collapsed;

            var forward = values.GetNext<bool>();
            var currentTime = values.GetNext<DateTime>();
            var findTime = values.GetNext<DateTime>();

            // DateTime.MinValue stands for no found time and collapses the button.
            if (findTime == DateTime.MinValue)
                return Visibility.Collapsed;

            // When the flag is true the found time must be earlier than the current time,
            // otherwise later; equal times collapse either way. Example: flag true, found 10:00,
            // current 10:05 gives Visible.
            if (forward ? findTime < currentTime : findTime > currentTime)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
