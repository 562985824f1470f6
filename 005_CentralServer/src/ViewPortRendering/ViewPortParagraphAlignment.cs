/*
 * Paragraph alignment for view port text: Near 0, Far 1, Center 2.
 */
using Quanelin.Localization;

namespace ViewPortRendering
{
    public enum ViewPortParagraphAlignment
    {
        [Display(855)] Near = 0x00,
        [Display(856)] Far = 0x01,
        [Display(857)] Center = 0x02,
    }
}
