/*
 * Video wall command kinds; Unknown is 0, and the rest follow as 1 to 6.
 */
namespace Quanelin.DomainResources
{
    public enum VideoWallCommandTypes
    {
        Unknown = 0,
        PopupObject,
        CustomLayout,
        HighlightOnMap,
        ViewPortUpdate,
        ErrorNotification,
        LayoutSequence,
    };
}
