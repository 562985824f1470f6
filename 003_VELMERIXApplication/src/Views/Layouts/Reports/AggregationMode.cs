/*
 * Chooses whether pie charts count entries per counter name or per time slot.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Layouts.Reports
{
    public enum AggregationMode
    {
        [Display(Name = "separate")]
        SeparateCounters,
        [Display(Name = "sum")]
        SumCounters
    }
}
