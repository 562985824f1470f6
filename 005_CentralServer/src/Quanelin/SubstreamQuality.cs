/*
 * Substream quality: Low is -1, Unknown 0 and High 1, so the sign orders them.
 */
namespace Quanelin
{
    public enum SubstreamQuality
    {
        Unknown = 0,
        Low = -1,
        High = 1,
    };
}
