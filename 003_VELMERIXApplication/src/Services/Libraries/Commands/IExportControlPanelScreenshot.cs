using System.Windows.Media.Imaging;

namespace VELMERIX.Application.Services.Libraries.Commands
{
	/// <summary>
	/// A control panel view that gives a picture of itself for the snapshot export.
	/// </summary>
	public interface IExportControlPanelScreenshot
	{
		BitmapSource ExportScreenshot();
	}
}
