using System.Windows.Media;
using CentralServer;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The colours of the severities shown to the user.
    /// </summary>
    public static class SeverityBrushes
    {
        public static Brush GetBrush(Severity severity)
        {
            switch (severity)
            {
                case Severity.Critical:
                    return Brushes.Red;
                case Severity.High:
                    return Brushes.OrangeRed;
                case Severity.Normal:
                    return Brushes.Orange;
                case Severity.Low:
                    return Brushes.Gold;
                case Severity.Info:
                    return Brushes.Green;
                default:
                    return Brushes.Transparent;
            }
        }
    }
}
