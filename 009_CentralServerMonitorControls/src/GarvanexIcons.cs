using System;
using System.Collections.Generic;
using System.Drawing;
using Garvanex;

namespace VELMERIX.Controls
{
    /// <summary>
    /// The product's resource icons, 16 px, by icon id (e.g. the Icon of a resource).
    /// </summary>
    public static class GarvanexIcons
    {
        private static readonly Lazy<IDictionary<string, Bitmap>> LazyIcons = new Lazy<IDictionary<string, Bitmap>>(() =>
        {
            var icons = new Dictionary<string, Bitmap>();
            ImageHelpers.LoadBitmaps1632(icons);
            return icons;
        });

        public static IDictionary<string, Bitmap> Icons
        {
            get { return LazyIcons.Value; }
        }
    }
}
