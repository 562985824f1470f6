using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.Usability
{
  /// <summary>
  /// A lookless control. Its whole appearance comes from the style keyed by its type.
  /// </summary>
  public class UsabilityView : Control
  {
    //------------------------------ overrides ------------------------------//

    static UsabilityView()
    {
      // Tell WPF that we will use a different style to render this control.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(UsabilityView), new FrameworkPropertyMetadata(typeof(UsabilityView)));
    }
  }
}
