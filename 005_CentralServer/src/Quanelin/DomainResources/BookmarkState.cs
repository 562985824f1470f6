/*
 * Lists the five bookmark states, each tagged with a numbered localization display attribute.
 */
namespace Quanelin.DomainResources
{
    /// <summary>
    /// Bookmark 状态。
    /// </summary>
    public enum BookmarkState
    {
        /// <summary>
        /// Zero is the enum's default value, so an unassigned BookmarkState reads as None.
        /// </summary>
        [Quanelin.Localization.Display( 714 )]
        None = 0,
        [Quanelin.Localization.Display( 715 )]
        New = 1,
        [Quanelin.Localization.Display( 716 )]
        InProgress = 2,
        [Quanelin.Localization.Display( 717 )]
        Closed = 3,
        [Quanelin.Localization.Display( 846 )]
        Hidden = 4
    }
}
