/*
 * Export video formats; the values skip 3, so casting 3 yields no named member.
 */
using Quanelin.Localization;

namespace Quanelin.Export
{
    public enum ExportFormat
    {
        [Display(108)] Original = 1,
        [Display(109)] Regular = 2,
        [Display(246)] Vp8 = 4,
        [Display(1031)] H264 = 5,
        [Display(1032)] H265 = 6,
    };
}
