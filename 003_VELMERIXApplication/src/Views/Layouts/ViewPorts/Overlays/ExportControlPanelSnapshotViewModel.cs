using VELMERIX.Application.Services.Libraries.Commands;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The control panel tile's button that exports its snapshot into the library.
	/// </summary>
	public class ExportControlPanelSnapshotViewModel : CommandViewModel
	{
		public ExportControlPanelSnapshotViewModel(ExportControlPanelSnapshotCommand command)
			: base(OverlayType.ExportSnapshot)
		{
			Command = command;
		}
	}
}
