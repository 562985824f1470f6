/*
 * Turns a bound completion fraction and export status into the text shown for a library item: the
 * done text, an error message for a negative status, or a whole percentage.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using Quanelin.Export;

using VELMERIX.Application.Properties;
using VELMERIX.Common;

using CentralServer;


namespace VELMERIX.Application.Views.Layouts
{
    public class LibraryItemCompletionToTextConverter : IMultiValueConverter
    {
        public object Convert(object[] valuesParam, Type targetType, object parameter, CultureInfo culture)
        {
            var values = new MultiValueConverterValues(valuesParam);

            var completion = values.GetNext<double>();
            var status = values.GetNext<ExportManagerItemStatus>();

            // Done wins over the completion value; a negative status is cast to int and used as an
            // error code for its message.
            if (status == ExportManagerItemStatus.Done)
                return Resources.STR_Done;
            else if (status < 0)
                return CSException.GetErrorMessage((int) status);


            // Floors rather than rounds, so 0.999 shows 99% and 100% appears only at 1.0 or above.
            return string.Format("{0}%", Math.Floor(completion * 100));
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
