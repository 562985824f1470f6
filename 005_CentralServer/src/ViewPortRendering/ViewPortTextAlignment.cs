/*
 * Text alignment for view port text, from Leading at 0 to Justified at 3.
 */
using Quanelin.Localization;

namespace ViewPortRendering
{
    public enum ViewPortTextAlignment
    {
        [Display(858)] Leading = 0x00,
        [Display(859)] Trailing = 0x01,
        [Display(860)] Center = 0x02,
        Justified = 0x03,
    }
}
