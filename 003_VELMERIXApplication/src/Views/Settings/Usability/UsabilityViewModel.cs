using System.ComponentModel;
using VELMERIX.Application.Properties;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Settings.Usability
{
  /// <summary>
  /// The usability page of the settings dialog (shown by <see cref="UsabilityView"/>).
  /// </summary>
  public class UsabilityViewModel : ViewModel, IChangeTracking
  {
    public UsabilityViewModel()
    {
      Title = Resources.STR_Settings_UsabilityViewModel_Title;
    }

    //------------------------------ IChangeTracking ------------------------------//

    public void AcceptChanges()
    {
    }

    public bool IsChanged => false;
  }
}
