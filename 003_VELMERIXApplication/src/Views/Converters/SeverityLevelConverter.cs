using System;
using System.Globalization;
using System.Windows.Data;

namespace VELMERIX.Application.Views.Converters {
    /// <summary>
    /// Base of the one-way converters from a severity level; any other value gives nothing to show.
    /// </summary>
    public abstract class SeverityLevelConverter : IValueConverter {
        protected abstract object Convert(VELMERIX.Common.SeverityLevel level);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is VELMERIX.Common.SeverityLevel level ? Convert(level) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
