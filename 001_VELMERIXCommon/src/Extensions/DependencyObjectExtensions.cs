using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace VELMERIX.Common.Extensions
{
  public static class DependencyObjectExtensions
  {
    /// <summary>
    /// The children of the element in the visual tree.
    /// </summary>
    public static IEnumerable<DependencyObject> GetChildren(this DependencyObject parent)
    {
      int count = VisualTreeHelper.GetChildrenCount(parent);
      for (int i = 0; i < count; i++)
      {
        yield return VisualTreeHelper.GetChild(parent, i);
      }
    }

    /// <summary>
    /// The first descendant of type T in the visual tree, depth first; with a name, the first one
    /// of that name. Null when there is none.
    /// </summary>
    public static T FindChild<T>(this DependencyObject parent, string name = null) where T : DependencyObject
    {
      int count = VisualTreeHelper.GetChildrenCount(parent);
      for (int i = 0; i < count; i++)
      {
        DependencyObject child = VisualTreeHelper.GetChild(parent, i);
        if (child is T found && (name == null || (child as FrameworkElement)?.Name == name))
        {
          return found;
        }

        T descendant = child.FindChild<T>(name);
        if (descendant != null)
        {
          return descendant;
        }
      }

      return null;
    }
  }
}
