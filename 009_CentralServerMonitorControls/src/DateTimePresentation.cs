using System.Windows;
using Quanelin;

namespace VELMERIX.Controls
{
    /// <summary>
    /// How the date and time values an element shows are presented: the time zone they are shown
    /// in, inherited down the tree; the host computer's zone unless an element sets another.
    /// </summary>
    public static class DateTimePresentation
    {
        public static readonly DependencyProperty TimeZoneProperty = DependencyProperty.RegisterAttached(
            "TimeZone", typeof(ITimeZone), typeof(DateTimePresentation),
            new FrameworkPropertyMetadata(TimeZones.Local, FrameworkPropertyMetadataOptions.Inherits));

        public static ITimeZone GetTimeZone(DependencyObject element)
        {
            return (ITimeZone)element.GetValue(TimeZoneProperty);
        }
    }
}
