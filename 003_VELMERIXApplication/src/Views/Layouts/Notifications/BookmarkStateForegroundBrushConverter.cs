using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using CentralServer;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    /// <summary>
    /// The colour a bookmark state is shown in (a tab of that state takes it as its icon colour);
    /// found as the application resource of its own name.
    /// </summary>
    public class BookmarkStateForegroundBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as BookmarkState?)
            {
                case BookmarkState.New:
                case BookmarkState.Important:
                    return Brushes.OrangeRed;
                case BookmarkState.InProgress:
                    return Brushes.Orange;
                case BookmarkState.Won:
                case BookmarkState.Fixed:
                    return Brushes.Green;
                case BookmarkState.Closed:
                case BookmarkState.Hidden:
                    return Brushes.Gray;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
