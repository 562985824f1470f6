/*
 * Supplies archive export data for a command, given its sender and parameters.
 */
namespace VELMERIX.Application.Services.Libraries.Commands {
    public interface IExportArchiveCommandDataProvider {
		ArchiveExportData GetExportData(object sender, object parameters);
    }
}
