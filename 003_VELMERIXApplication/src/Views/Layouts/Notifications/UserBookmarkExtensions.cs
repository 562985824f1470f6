/*
 * Lists the bookmark texts that search filtering matches against.
 */
using System.Collections.Generic;
using System.Linq;
using Quanelin.DomainResources;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.Notifications;
using UserBookmark = VELMERIX.Application.Services.Resources.UserBookmark;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public static class UserBookmarkExtensions
    {
        /// <summary>
        /// Yields the title, the description, and then the description of each text-type comment in
        /// order; comments of other types are skipped.
        /// </summary>
        public static IEnumerable<string> GetFilterByTextStrings(this UserBookmark bookmark)
        {
            yield return bookmark.Title;
            yield return bookmark.Description;
            foreach (var str in bookmark.Comments.Where(x => x.Type == BookmarkCommentType.Text).Select(x => x.Description))
                yield return str;
        }
    }
}
