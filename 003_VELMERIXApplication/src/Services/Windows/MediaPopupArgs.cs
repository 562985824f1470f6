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

        public static implicit operator MediaPopupArgs(MediaPopupFlags flags) => new MediaPopupArgs { Flags = flags };
    }
}
