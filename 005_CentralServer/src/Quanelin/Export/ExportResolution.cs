/*
 * Export resolution: Full is 1 and Quarter is 2; zero is unnamed.
 */
using Quanelin.Localization;

namespace Quanelin.Export
{
    public enum ExportResolution
    {
        [Display(110)] Full = 1,
        [Display(111)] Quarter = 2
    };
}
