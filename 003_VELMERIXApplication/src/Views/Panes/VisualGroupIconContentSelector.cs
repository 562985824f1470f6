/*
 * Maps a folder item to an icon DataTemplate by looking up its VisualGroupType in a fixed table.
 * Any unmatched type, or any item that is not a VisualGroup, falls back to the FolderIcon
 * resource. The template is found by a resource lookup from the given element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Panes
{
    /// <summary>
    /// Determines the icon for a folder based on it's visual group type
    /// </summary>
    public class VisualGroupIconContentSelector
    {
        /// <summary>
        /// Only these four group types have their own icons; every other type uses DefaultResource.
        /// </summary>
        private static readonly Dictionary<VisualGroupType, string> ResourceDictionary = new Dictionary<VisualGroupType, string>
        {
            {VisualGroupType.Local, "FolderLocalIcon"},
            {VisualGroupType.Layouts, "FolderLayoutIcon"},
            {VisualGroupType.LayoutSequences, "FolderLayoutSequencesIcon"},
            {VisualGroupType.OrphanArchiveTracks, "FolderOrphanArchiveTracksIcon"}
        };

        private static readonly string DefaultResource = "FolderIcon";

        public DataTemplate SelectTemplate(object item, FrameworkElement element)
        {
            // The element is needed because the icon is a resource looked up from it.
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            // A null item or any other non-VisualGroup maps to None. None has no table entry, so
            // such items get FolderIcon.
            VisualGroupType type = item is VisualGroup visualGroup ? visualGroup.GroupType : VisualGroupType.None;
            string resource;
            if (!ResourceDictionary.TryGetValue(type, out resource))
            {
                resource = DefaultResource;
            }

            // TryFindResource returns null when the key is not found, so the result can be null. A
            // resource of another type under that key throws InvalidCastException.
            return (DataTemplate)element.TryFindResource(resource);
        }
    }
}
