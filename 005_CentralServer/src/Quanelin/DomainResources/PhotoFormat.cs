/*
 * Photo formats; Empty is -1, then JPEG is 1 through GIF at 4.
 */
namespace Quanelin.DomainResources
{
    public enum PhotoFormat
    {
        Empty = -1,
        JPEG = 1,
        PNG,
        BMP,
        GIF
    }
}
