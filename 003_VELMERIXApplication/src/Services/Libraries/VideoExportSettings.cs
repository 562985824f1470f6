using System.Runtime.Serialization;

namespace VELMERIX.Application.Services.Libraries
{
	/// <summary>
	/// Where exported video goes and under which file name (see <see cref="ExportSettingsBase"/>).
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	public class VideoExportSettings : ExportSettingsBase
	{
		public VideoExportSettings()
		{
			FileNameMask = "$(StreamTitle) $(Year)-$(Month)-$(Day) $(Hour)-$(Minute)-$(Second)";
		}

		public VideoExportSettings(VideoExportSettings settings)
			: base(settings)
		{
		}
	}
}
