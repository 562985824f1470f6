using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Panes
{
    /// <summary>
    /// Checks the type enum from one VisualGroup against the one stored on the other, we use for Selecting the style for a folder.
    /// </summary>
    public class VisualGroupVisibleIfTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(Visibility))
            {
                throw new ArgumentException();
            }

            // A null type or a null parameter collapses the element.
            if (value == null || parameter == null)
            {
                return Visibility.Collapsed;
            }

            // Both must be boxed VisualGroupType values. A parameter written as plain text in XAML
            // arrives as a string and throws here.
            if (value.GetType() != typeof(VisualGroupType) || parameter.GetType() != typeof(VisualGroupType))
            {
                throw new ArgumentException();
            }

            return (VisualGroupType)value == (VisualGroupType)parameter ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
