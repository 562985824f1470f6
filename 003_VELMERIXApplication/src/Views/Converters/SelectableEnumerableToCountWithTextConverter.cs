/*
 * Turns a collection of selectable items into a label made of the number of selected items
 * followed by the text given as the converter parameter.
 */
using VELMERIX.Application.Views.Layouts.Reports;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace VELMERIX.Application.Views.Converters {
    public class SelectableEnumerableToCountWithTextConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            IEnumerable<ISelectable> selectables = value as IEnumerable<ISelectable>;
            string text = parameter as string;
            if (selectables != null) {
                // With parameter " selected" and two of five items selected, this yields "2
                // selected". A missing or non-string parameter becomes null, which string.Format
                // writes as nothing.
                return string.Format("{0}{1}", selectables.Count(x => x.IsSelected), text);
            } else
                throw new ArgumentException(Properties.Resources.IEnumerableToCountWithTextConverter_Convert_Incorrect_parameter, "value");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
