using VELMERIX.Controls;
using VELMERIX.Shared.Helpers;
using Resources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// The About dialog of the File menu: the product's name and version.
	/// </summary>
	public class AboutViewModel : DialogViewModel
	{
		public AboutViewModel()
		{
			Title = Resources.DIALOG_TITLE_About;
			CanClose = true;
		}

		public string ProductName => ProductInformation.ProductName;

		public string ProductVersion => ProductInformation.ProductVersion;
	}
}
