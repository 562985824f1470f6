/*
 * Snapshot export formats, each shown by its plain format name.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Settings.Export
{
	public enum SnapshotExportFormat
	{
		[Display(Name = "JPEG")]
		Jpeg,

		[Display(Name = "PNG")]
		Png,

		[Display(Name = "PDF")]
		Pdf
	}
}
