/*
 * Archive export mode, either all tracks in a single file or in multiple files; each member's
 * label is the resource string that its Display attribute names.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.Libraries {
    public enum ArchiveExportMode {
		
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_VideoExportSourceViewModel_ExportMode_AllTracksSingleFile")]
		SingleFile,
		
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_VideoExportSourceViewModel_ExportMode_AllTracksMultipleFiles")]
		MultipleFiles
    }
}
