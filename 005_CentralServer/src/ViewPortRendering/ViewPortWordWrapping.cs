/*
 * Word wrapping modes, numbered from 0 (Warp) to 4 (Character).
 */
namespace ViewPortRendering
{
    public enum ViewPortWordWrapping
    {
        Warp = 0x00,
        NoWrap = 0x01,
        EmergencyBreak = 0x02,
        WholeWord = 0x03,
        Character = 0x04,
    }
}
