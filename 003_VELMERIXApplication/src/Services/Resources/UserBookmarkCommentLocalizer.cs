using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// The text a bookmark's history shows for one comment: a user's text as written, the
	/// server's entries (created, a property changed) in the user's language.
	/// </summary>
	public static class UserBookmarkCommentLocalizer
	{
		public static string GetLocalized(BookmarkComment comment)
		{
			switch (comment.Type)
			{
				case BookmarkCommentType.Created:
					return Properties.Resources.STR_Bookmark_Created;
				case BookmarkCommentType.PropertyChanged:
					return string.Format(Properties.Resources.STR_Bookmark_PropertyChanged_Format, comment.Description);
				default:
					return comment.Description;
			}
		}
	}
}
