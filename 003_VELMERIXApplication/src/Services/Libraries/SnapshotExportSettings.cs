using System.Runtime.Serialization;
using Quanelin.Export;

namespace VELMERIX.Application.Services.Libraries
{
	/// <summary>
	/// How a snapshot is exported: its format and quality, what is drawn on it and where it goes.
	/// With AlwaysUseSettings unset the user is asked for the destination each time.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	public class SnapshotExportSettings : ExportSettingsBase
	{
		[DataMember(Order = 0)] public ExportOutputType OutputType = ExportOutputType.Jpeg;
		[DataMember(Order = 0)] public int JpegQuality = 90;
		[DataMember(Order = 0)] public bool IsSubtitlesEnabled;
		[DataMember(Order = 0)] public bool IsExternalDataEnabled;
		[DataMember(Order = 0)] public bool IsVcaEnabled;
		[DataMember(Order = 0)] public bool AlwaysUseSettings = true;
		[DataMember(Order = 0)] public SubtitlesExportSettings SubtitlesSettings = new SubtitlesExportSettings();

		public SnapshotExportSettings()
		{
			FileNameMask = "$(StreamTitle) $(Year)-$(Month)-$(Day) $(Hour)-$(Minute)-$(Second)";
		}

		public SnapshotExportSettings(SnapshotExportSettings settings)
			: base(settings)
		{
			OutputType = settings.OutputType;
			JpegQuality = settings.JpegQuality;
			IsSubtitlesEnabled = settings.IsSubtitlesEnabled;
			IsExternalDataEnabled = settings.IsExternalDataEnabled;
			IsVcaEnabled = settings.IsVcaEnabled;
			AlwaysUseSettings = settings.AlwaysUseSettings;
			SubtitlesSettings = new SubtitlesExportSettings(settings.SubtitlesSettings);
		}
	}
}
