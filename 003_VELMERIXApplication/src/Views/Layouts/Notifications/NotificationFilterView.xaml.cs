namespace VELMERIX.Application.Views.Layouts.Notifications
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public partial class NotificationFilterView : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content.
        /// </summary>
        public NotificationFilterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A severity or state checked goes into the edited filter's list, one unchecked out of it.
        /// </summary>
        private void OnValueClick(object sender, RoutedEventArgs e)
        {
            var checkBox = (CheckBox)sender;
            var values = (IList)checkBox.Tag;
            if (checkBox.IsChecked == true)
                values.Add(checkBox.DataContext);
            else
                values.Remove(checkBox.DataContext);
        }
    }

    /// <summary>
    /// Whether a list (the second value) holds the first value; a third, the list's count, has the
    /// binding ask again as the list changes.
    /// </summary>
    public class ContainsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values[1] is IList list && list.Contains(values[0]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
