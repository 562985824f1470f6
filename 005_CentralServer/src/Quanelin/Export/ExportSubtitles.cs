/*
 * Export subtitle modes numbered 1 to 3; zero has no member.
 */
using Quanelin.Localization;

namespace Quanelin.Export
{
    public enum ExportSubtitles
    {
        [Display(112)] Disabled = 1,
        [Display(113)] Hard = 2,
        [Display(184)] Soft = 3
    };
}
