/*
 * Attribute read from OverlayType enum values to give each overlay its default visibility mode,
 * owning overlay and the overlays it hides; Get returns a new default instance (Hidden, Undefined,
 * Hides null) when a value carries none.
 */
using System;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.LayoutAppearance
{
    public class OverlayTypeAttribute : Attribute
    {
        public OverlayTypeAttribute()
        {
            DefaultVisibilityMode = OverlayVisibilityMode.Hidden;
            Owner = OverlayType.Undefined;
        }

        public OverlayVisibilityMode DefaultVisibilityMode { get; set; }
        public OverlayType Owner { get; set; }
        public OverlayType[] Hides { get; set; }

        public static OverlayTypeAttribute Get(OverlayType type)
        {
            OverlayTypeAttribute attribute = null;
            if (!type.GetAttribute(out attribute))
            {
                return new OverlayTypeAttribute();
            }

            return attribute;
        }
    }
}
