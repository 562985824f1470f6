/*
 * Substream selection modes: Auto is 0, the default, then Low 1 and High 2.
 */
using Quanelin.Localization;

namespace Quanelin
{
    public enum SubstreamMode
    {
        [Display(754)] Auto = 0,
        [Display(756)] Low = 1,
        [Display(755)] High = 2,
    }  // SubstreamMode
}
