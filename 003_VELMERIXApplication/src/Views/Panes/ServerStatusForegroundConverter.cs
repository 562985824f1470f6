/*
 * A multi-value converter picks a server's status brush from two schedule flags. It expects five
 * bound values in a fixed order: isSchedulePlaying, isScheduleLimited, then the playing, limited
 * and stopped brushes. It returns null when any value is unset or null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Panes
{
    public class ServerStatusForegroundConverter : IMultiValueConverter
    {
        public object Convert(object[] valuesParam, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Brush targets are accepted.
            if (targetType != typeof(Brush))
            {
                throw new ArgumentException();
            }

            MultiValueConverterValues values = new MultiValueConverterValues(valuesParam);
            // Returning null here, instead of throwing, covers bindings that have not yet resolved
            // every value.
            if (values.FindNotSetOrNull())
            {
                return null;
            }

            // GetNext reads the values in binding order, so reordering the XAML bindings changes
            // which value lands in which variable.
            bool isSchedulePlaying = values.GetNext<bool>();
            bool isScheduleLimited = values.GetNext<bool>();
            Brush schedulePlayingBrush = values.GetNext<Brush>();
            Brush scheduleLimitedBrush = values.GetNext<Brush>();
            Brush scheduleStoppedBrush = values.GetNext<Brush>();

            // Stopped wins whenever playback is off, whatever the limited flag says. Example:
            // playing false and limited true still gives the stopped brush.
            if (!isSchedulePlaying)
            {
                return scheduleStoppedBrush;
            }

            if (!isScheduleLimited)
            {
                return schedulePlayingBrush;
            }

            return scheduleLimitedBrush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
