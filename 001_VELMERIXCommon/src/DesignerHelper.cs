using System.ComponentModel;
using System.Windows;

namespace VELMERIX.Common
{
  /// <summary>
  /// Whether the code runs inside the XAML designer.
  /// </summary>
  public static class DesignerHelper
  {
    public static bool IsDesignMode => DesignerProperties.GetIsInDesignMode(new DependencyObject());
  }
}
