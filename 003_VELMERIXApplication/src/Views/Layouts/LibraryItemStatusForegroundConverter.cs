/*
 * Chooses a text foreground brush from an export status. Done and DoneWithWarning keep the brush
 * supplied as the converter parameter, and any other status is drawn in the shared error colour
 * from the layout view.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using Quanelin.Export;


namespace VELMERIX.Application.Views.Layouts
{
    public class LibraryItemStatusForegroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(Brush))
                throw new ArgumentException();

            // Values that are not a status pass through unchanged.
            if (!(value is ExportManagerItemStatus))
                return value;

            var status = (ExportManagerItemStatus) value;

            // Falls back to returning the status value itself when the parameter is not a brush.
            if(status == ExportManagerItemStatus.Done || status == ExportManagerItemStatus.DoneWithWarning)
                return (parameter as Brush) ?? value;

            return new SolidColorBrush(LibraryLayoutView.ErroneousStatusColor);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
