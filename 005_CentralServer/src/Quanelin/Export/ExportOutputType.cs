using Quanelin.Localization;

namespace Quanelin.Export
{
    /// <summary>
    /// Value 3 is not used.
    /// </summary>
    public enum ExportOutputType
    {
        /// <summary>
        /// Display numbers are localisation keys, separate from the values.
        /// </summary>
        [Display(107)] Avi = 1,
        [Display(106)] VideoFrameSeries = 2,
        [Display(181)] Mp4 = 4,
        [Display(245)] Mkv = 5,
        [Display(711)] Jpeg = 6,
        [Display(712)] Pdf = 7,
        [Display(724)] Xls = 8,
        [Display(750)] Csv = 9,
        [Display(1021)] Png = 10,

        /// <summary>
        /// The name the snapshot export commands use for Jpeg.
        /// </summary>
        Jpg = Jpeg
    }
}
