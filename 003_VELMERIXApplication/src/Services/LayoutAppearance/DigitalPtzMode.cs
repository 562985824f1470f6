/*
 * Two digital PTZ modes whose Display attributes give resource-string names for their labels;
 * Region takes value zero under default numbering.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Services.LayoutAppearance
{
    public enum DigitalPtzMode
    {
        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_DigitalPtzMode_Region")]
        Region,
        [Display(ResourceType = typeof(VELMERIX.Application.Properties.Resources), Name = "STR_DigitalPtzMode_Ptz")]
        Ptz
    }
}
