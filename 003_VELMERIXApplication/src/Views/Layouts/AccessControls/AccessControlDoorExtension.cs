/*
 * Matches a door's title against search text ignoring case, for filtering door lists in the access
 * control layout.
 */
using VELMERIX.Common.Extensions;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.AccessControls
{
    public static class AccessControlDoorExtension
    {
        /// <summary>
        /// Perform case insensitive filter logic
        /// </summary>
        public static bool Filter(this AccessControlDoor door, string text)
        {
            return door.Title.ContainsIgnoreCase(text);
        }
    }
}
