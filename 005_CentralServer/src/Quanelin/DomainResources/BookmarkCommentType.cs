/*
 * Bookmark comment kinds: free text, creation, or a property change.
 */
namespace Quanelin.DomainResources
{
    public enum BookmarkCommentType
    {
        Text = 0,
        Created = 1,
        PropertyChanged = 2
    }
}
