using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.Usability
{
  /// <summary>
  /// A lookless control. All of its appearance comes from the style keyed by its type.
  /// </summary>
  public class TimestampAppearanceView : Control
  {
    //------------------------------ overrides ------------------------------//

    static TimestampAppearanceView()
    {
      // Tell WPF that we will use a different style to render this control.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(TimestampAppearanceView), new FrameworkPropertyMetadata(typeof(TimestampAppearanceView)));
    }
  }
}
