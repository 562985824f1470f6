namespace VELMERIX.Application.Services.LayoutAppearance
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
    }
}
