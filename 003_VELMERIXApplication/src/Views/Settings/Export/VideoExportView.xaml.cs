/*
 * Code-behind for the video export view, plus two closed int versions of the generic visibility
 * converters so XAML markup can create them.
 */
using System.Windows.Controls;
using VELMERIX.Application.Services.Libraries;

namespace VELMERIX.Application.Views.Settings.Export
{
    public partial class VideoExportView : UserControl
    {
        public VideoExportView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// WPF XAML cannot name an open generic type, so these empty subclasses fix the type argument
    /// to int.
    /// </summary>
    public class ZeroIntVisibilityConverter : Controls.Converters.ValueEqualsParameterVisibilityConverter<int> { }
    public class NotZeroIntVisibilityConverter : Controls.Converters.ValueNotEqualsParameterVisibilityConverter<int> { }
}
