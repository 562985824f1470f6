/*
 * Declares per-overlay metadata (default mode, owner, hidden and inverted overlays, access level)
 * and resolves it through a per-type cache. A type without the attribute gets a default instance,
 * which is then cached too.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Shared.Visibility
{
    public class OverlayTypeAttribute : Attribute
    {
        private static readonly Dictionary<OverlayType, OverlayTypeAttribute> AttributeCache = new Dictionary<OverlayType, OverlayTypeAttribute>();

        public OverlayTypeAttribute()
        {
            // Hides and Inverts are not set here and stay null.
            DefaultVisibilityMode = OverlayVisibilityMode.Hidden;
            Owner = OverlayType.Undefined;
            AccessLevel = AccessLevel.ReadWrite;
        }

        #region Properties

        public OverlayVisibilityMode DefaultVisibilityMode { get; set; }

        public OverlayType Owner { get; set; }

        public OverlayType[] Hides { get; set; }

        public OverlayType[] Inverts { get; set; }

        public AccessLevel AccessLevel { get; set; }

        #endregion

        /// <summary>
        /// Every call for the same type after the first returns the same instance, so changing its
        /// properties affects all callers.
        /// </summary>
        public static OverlayTypeAttribute Get(OverlayType type)
        {
            var attr = AttributeCache.TryGetOrNull(type);
            if (attr == null)
                AttributeCache[type] = attr = type.GetAttribute<OverlayTypeAttribute>(out attr)
                                                  ? attr
                                                  : new OverlayTypeAttribute();

            return attr;
        }
    }
}
