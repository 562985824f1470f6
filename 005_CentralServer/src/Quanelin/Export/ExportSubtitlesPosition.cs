/*
 * Subtitle positions: the corners take 0 to 3, while Top and Bottom take 4 and 5.
 */
using Quanelin.Localization;

namespace Quanelin.Export
{
    public enum ExportSubtitlesPosition
    {
        [Display(114)] TopLeft = 0
        , [Display(115)] Top = 4
        , [Display(116)] TopRight = 1
        , [Display(117)] BottomLeft = 2
        , [Display(118)] Bottom = 5
        , [Display(119)] BottomRight = 3
    };
}
