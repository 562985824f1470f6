using VELMERIX.Common.Extensions;

namespace VELMERIX.Shared.Visibility
{
    public static class OverlayTypeExtension
    {
        /// <summary>
        /// True when no attribute is declared or when access is ReadWrite; ReadOnly and NoAccess
        /// give false. Reads the attribute directly rather than through OverlayTypeAttribute.Get.
        /// </summary>
        public static bool CanUserOverwrite(this OverlayType type)
        {
            return !type.GetAttribute<OverlayTypeAttribute>(out var attr) || attr.AccessLevel == AccessLevel.ReadWrite;
        }
    }
}
