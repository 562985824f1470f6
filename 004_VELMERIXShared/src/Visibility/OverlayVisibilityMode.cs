namespace VELMERIX.Shared.Visibility
{
    /// <summary>
    /// Hidden is 0, so the default value of this enum is Hidden.
    /// </summary>
    public enum OverlayVisibilityMode
    {
        Hidden = 0,
        VisibileAlways = 1,
        /// <summary>
        /// The "Visibile" spelling is part of the member names and is used that way in OverlayType.
        /// </summary>
        VisibileActive = 2,

        /// <summary>
        /// Names the callers use for the same modes: Off and Never for Hidden, Shown and Normal
        /// for VisibileAlways.
        /// </summary>
        Off = Hidden,
        Never = Hidden,
        Shown = VisibileAlways,
        Normal = VisibileAlways,
    }
}
