/*
 * Report export formats PDF, JPEG and CSV, each carrying a file extension attribute; PDF and CSV
 * take their names from resource strings, while JPEG uses the literal name "Jpeg".
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Layouts.Reports {
    public enum ExportReportType {

		[Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_Reports_ExportReportType_Pdf")]
		[FileExtension("pdf")]
		Pdf,

		[Display(Name = "Jpeg")]
		[FileExtension("jpeg")]
		Jpeg,

		[Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_Reports_ExportReportType_Csv")]
		[FileExtension("csv")]
		Csv
    }
}
