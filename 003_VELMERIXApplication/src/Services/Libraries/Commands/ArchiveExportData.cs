namespace VELMERIX.Application.Services.Libraries.Commands {
	/// <summary>
	/// What an archive export is made of, as an IExportArchiveCommandDataProvider gives it for the
	/// export command's sender and parameters. The export command that reads it is not in the tree,
	/// so nothing reads a member of it yet.
	/// </summary>
	public class ArchiveExportData {
	}
}
