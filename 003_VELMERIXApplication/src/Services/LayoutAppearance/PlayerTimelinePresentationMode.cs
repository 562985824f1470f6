/*
 * Player timeline presentation modes. Undefined is zero and so is the default of an unset field;
 * unlike the other three it has no Display attribute, so it has no resource-string name for a
 * label.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.LayoutAppearance
{
    public enum PlayerTimelinePresentationMode
    {
        Undefined,

        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_PlayerTimelinePresentationMode_SelectedAndSummary")]
        SelectedAndSummary,

        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_PlayerTimelinePresentationMode_SelectedOnly")]
        SelectedOnly,

        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_PlayerTimelinePresentationMode_Separately")]
        Separately
    }
}
