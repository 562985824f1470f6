/*
 * Codec and pixel format tags, each a four-character code packed into an int with the first
 * character in the low byte; the Description text comes from System.ComponentModel's
 * DescriptionAttribute.
 */
using System.ComponentModel;

namespace Quanelin
{
    public enum ImageCodec
    {
        [Description("")] Invalid = 0,

        [Description("H.264")] LXH4 = 'L' | ('X' << 8) | ('H' << 16) | ('4' << 24),
        [Description("H.263")] LXH3 = 'L' | ('X' << 8) | ('H' << 16) | ('3' << 24),
        [Description("MPEG4")] LXM4 = 'L' | ('X' << 8) | ('M' << 16) | ('4' << 24),
        [Description("MPEG2")] LXM2 = 'L' | ('X' << 8) | ('M' << 16) | ('2' << 24),
        [Description("MxPEG")] LXMX = 'L' | ('X' << 8) | ('M' << 16) | ('X' << 24),
        [Description("JPEG")] LJPG = 'L' | ('X' << 8) | ('J' << 16) | ('P' << 24),
        /// <summary>
        /// 'J' 0x4A | 'P' 0x50 &lt;&lt; 8 | 'E' 0x45 &lt;&lt; 16 | 'G' 0x47 &lt;&lt; 24 =
        /// 0x4745504A.
        /// </summary>
        [Description("JPEG")] JPEG = 'J' | ('P' << 8) | ('E' << 16) | ('G' << 24),
        [Description("H.265")] LXH5 = 'L' | ('X' << 8) | ('H' << 16) | ('5' << 24),
        [Description("VP8")] LXV8 = 'L' | ('X' << 8) | ('V' << 16) | ('8' << 24),
        
        [Description("YV12")] YV12 = 'Y' | ('V' << 8) | ('1' << 16) | ('2' << 24),

        [Description("YUY2")] YUY2 = 'Y' | ('U' << 8) | ('Y' << 16) | ('2' << 24),
        [Description("BRGA")] BGRA = 'B' | ('R' << 8) | ('G' << 16) | ('A' << 24),
        /// <summary>
        /// Three-letter formats pad the high byte with a space (0x20).
        /// </summary>
        [Description("RGB")] RGB = 'R' | ('G' << 8) | ('B' << 16) | (' ' << 24),
        [Description("BGR")] BGR = 'B' | ('G' << 8) | ('R' << 16) | (' ' << 24),
    }
}
