/*
 * Turns a SeverityLevel into an application resource by reducing it to a CentralServer.Severity,
 * taking GetIcon16's key for it and resolving that key.
 */
namespace VELMERIX.Application.Views.Converters {
    public class SeverityLevelToIcon16Converter : SeverityLevelConverter {
        protected override object Convert(VELMERIX.Common.SeverityLevel level) {
            string str = VELMERIX.Controls.SeverityIcons.GetIcon16(SeverityLevelToSeverityConverter.Convert(level));
            // FindResource throws if no application resource has this key.
            return System.Windows.Application.Current.FindResource(str);
        }
    }
}
