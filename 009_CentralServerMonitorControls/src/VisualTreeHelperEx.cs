using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace VELMERIX.Controls
{
    /// <summary>
    /// Searches of the visual tree beyond what VisualTreeHelper offers.
    /// </summary>
    public static class VisualTreeHelperEx
    {
        /// <summary>
        /// The children of parent of type T in the visual tree, in order: only its direct children,
        /// or with recursive all its descendants, depth first.
        /// </summary>
        public static List<T> FindAllChildren<T>(DependencyObject parent, bool recursive) where T : DependencyObject
        {
            var result = new List<T>();
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                    result.Add(found);
                if (recursive)
                    result.AddRange(FindAllChildren<T>(child, true));
            }
            return result;
        }
    }
}
