using System.Linq;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Common.Extensions.Collections.Generic;

namespace VELMERIX.Application.Services.Windows
{
    /// <summary>
    /// Provides helper methods.
    /// </summary>
    public static class WindowServiceExtensions
    {
        /// <summary>
        /// Normalizes the displays coordinates so that no display has a negative position.
        /// </summary>
        /// <param name="displays">A set of displays to convert.</param>
        /// <returns>A converted list.</returns>
        public static Common.BindingCollection<MonitorInfo> NormalizeDisplaysCoordinates(this Common.BindingCollection<MonitorInfo> displays)
        {
            // Enumerable.Min throws on an empty sequence, so displays must hold at least one item.
            // Only a negative minimum becomes an offset: a leftmost display at -1920 shifts every
            // display right by 1920, so it starts at 0.
            int minX = displays.Min(m => m.PhysicalArea.Left);
            minX = minX < 0 ? -minX : 0;

            int minY = displays.Min(m => m.PhysicalArea.Top);
            minY = minY < 0 ? -minY : 0;

            // The items of the input collection are shifted in place, before the returned
            // collection is built from them.
            if (minX > 0 || minY > 0)
            {
                displays.ForEach(m =>
                {
                    var area = m.PhysicalArea;
                    area.X += minX;
                    area.Y += minY;
                    m.PhysicalArea = area;
                });
            }

            return new Common.BindingCollection<MonitorInfo>(displays);
        }
    }
}
