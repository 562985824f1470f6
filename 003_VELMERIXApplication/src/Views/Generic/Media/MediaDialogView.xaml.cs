using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic.Media
{
	/// <summary>
	/// The tile of MediaDialogViewModel.
	/// </summary>
	public partial class MediaDialogView : UserControl
	{
		public MediaDialogView()
		{
			InitializeComponent();
		}
	}
}
