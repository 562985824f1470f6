/*
 * Picks an icon's foreground brush from an export status: only Done keeps the brush passed as the
 * converter parameter, and every other status gets the shared error colour.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using Quanelin.Export;


namespace VELMERIX.Application.Views.Layouts
{
    public class LibraryItemIconStatusForegroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(Brush))
                throw new ArgumentException();

            // Values that are not a status pass through unchanged.
            if (!(value is ExportManagerItemStatus))
                return value;

            var status = (ExportManagerItemStatus) value;

            // Without a brush parameter the status value itself is returned; DoneWithWarning is
            // not matched here and gets the error colour.
            if (status == ExportManagerItemStatus.Done)
                return (parameter as Brush) ?? value;

            return new SolidColorBrush(LibraryLayoutView.ErroneousStatusColor);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
