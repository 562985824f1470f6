/*
 * Turns a SeverityLevel into a brush by reducing it to a CentralServer.Severity, then asking
 * SeverityBrushes for that severity's brush.
 */
namespace VELMERIX.Application.Views.Converters {
    public class SeverityLevelToBrushConverter : SeverityLevelConverter {
        protected override object Convert(VELMERIX.Common.SeverityLevel level) => VELMERIX.Controls.SeverityBrushes.GetBrush(SeverityLevelToSeverityConverter.Convert(level));
    }
}
