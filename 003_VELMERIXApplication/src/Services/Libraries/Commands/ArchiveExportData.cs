namespace VELMERIX.Application.Services.Libraries.Commands {
	/// <summary>
	/// What an archive export is made of, as an IExportArchiveCommandDataProvider gives it for the
	/// export command's sender and parameters. No export command reads it, so nothing reads a
	/// member of it.
	/// </summary>
	public class ArchiveExportData {
	}
}
