/*
 * Eleven access control severity levels, each tagged with a Display attribute.
 */
using Quanelin.Localization;

namespace Quanelin.DomainResources
{
    public enum AccessControlSeverities
    {
        /// <summary>
        /// Levels are spaced by 100 (Level3 = 300), so comparing values orders them; in-between
        /// values such as 250 have no member.
        /// </summary>
        [Display(960)] Level0 = 0 * 100,
        [Display(961)] Level1 = 1 * 100,
        [Display(962)] Level2 = 2 * 100,
        [Display(963)] Level3 = 3 * 100,
        [Display(964)] Level4 = 4 * 100,
        [Display(965)] Level5 = 5 * 100,
        [Display(966)] Level6 = 6 * 100,
        [Display(967)] Level7 = 7 * 100,
        [Display(968)] Level8 = 8 * 100,
        [Display(969)] Level9 = 9 * 100,
        [Display(970)] Level10 = 10 * 100,
    }
}
