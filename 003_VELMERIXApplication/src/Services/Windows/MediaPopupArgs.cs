using System;

namespace VELMERIX.Application.Services.Windows
{
    /// <summary>
    /// How a resource pops up in a layout: live by default, in playback at Time with
    /// MediaPopupFlags.Playback.
    /// </summary>
    public class MediaPopupArgs
    {
        public static readonly MediaPopupArgs Empty = new MediaPopupArgs();

        public MediaPopupFlags Flags { get; set; }

        public DateTime Time { get; set; }

        /// <summary>
        /// The interval played in playback; none keeps the player's.
        /// </summary>
        public DateTime? SinceTime { get; set; }

        public DateTime? TillTime { get; set; }

        /// <summary>
        /// The PTZ preset a live channel goes to; -1 for none.
        /// </summary>
        public int PresetIndex { get; set; } = -1;

        public static implicit operator MediaPopupArgs(MediaPopupFlags flags) => new MediaPopupArgs { Flags = flags };
    }
}
