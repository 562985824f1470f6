/*
 * Maps each Severity to one of the standard WPF brushes. Several severities share a colour, from
 * red for Critical and Error down to green for Info and Ok.
 */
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
                case Severity.Error:
                    return Brushes.Red;
                case Severity.High:
                    return Brushes.OrangeRed;
                case Severity.Normal:
                case Severity.Warning:
                    return Brushes.Orange;
                case Severity.Low:
                    return Brushes.Gold;
                case Severity.Info:
                case Severity.Ok:
                    return Brushes.Green;
                // Hidden, and any value not named above such as a cast integer, gets Transparent
                // instead of throwing.
                case Severity.Hidden:
                default:
                    return Brushes.Transparent;
            }
        }
    }
}
