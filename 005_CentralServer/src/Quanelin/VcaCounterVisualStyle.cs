/*
 * Counter drawing styles: Solid is 0, and Hatched is implicitly 1.
 */
namespace Quanelin
{
    public enum VcaCounterVisualStyle
    {
        Solid = 0x00,
        Hatched
    }
}
