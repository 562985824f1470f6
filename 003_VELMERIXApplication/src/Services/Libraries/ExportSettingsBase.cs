using System.Runtime.Serialization;

namespace VELMERIX.Application.Services.Libraries
{
	/// <summary>
	/// Where an export goes: the library's folder (UseDefaultPath) or Path, under a file name made
	/// from FileNameMask (see <see cref="LibraryService.FormatPatternString"/>).
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	public class ExportSettingsBase
	{
		[DataMember(Order = 0)] public bool UseDefaultPath = true;
		[DataMember(Order = 0)] public string Path = string.Empty;
		[DataMember(Order = 0)] public string FileNameMask = string.Empty;

		public ExportSettingsBase()
		{
		}

		public ExportSettingsBase(ExportSettingsBase settings)
		{
			UseDefaultPath = settings.UseDefaultPath;
			Path = settings.Path;
			FileNameMask = settings.FileNameMask;
		}
	}
}
