using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// The password view of the lock dialog (ApplicationLockViewModel) and of the exclusivity
	/// password check (ExclusivityModeCheckViewModel).
	/// </summary>
	public partial class ApplicationLockView : UserControl
	{
		public ApplicationLockView()
		{
			InitializeComponent();
		}
	}
}
