/*
 * Filters notification items by search text. The text is parsed once into a query whenever it
 * changes, and that query is then matched against searchable strings taken from each item's
 * bookmark.
 */
using System.Collections.Generic;
using Quanelin;
using Quanelin.DomainResources;
using Quanelin.Localization;
using Quanelin.Queries;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Controls.Behaviors;

namespace VELMERIX.Application.Views.Layouts.Notifications
{
    public class NotificationViewModelCollectionViewFilter : CollectionViewFilter<NotificationViewModel>
    {
        private readonly GenericStringQuery _query = new GenericStringQuery();

        /// <summary>
        /// Parsing here instead of in Filter means a text change costs one parse rather than one
        /// per item.
        /// </summary>
        protected override void OnTextChanged()
        {
            _query.ParseQuery(Text);
        }

        protected override bool Filter(string text, NotificationViewModel item)
        {
            return _query.MatchStrings(GetFilterByTextStrings(item));
        }

        /// <summary>
        /// Produces the bookmark's own text strings, then the channel title only when a channel is
        /// set, and finally the display name of the state.
        /// </summary>
        private IEnumerable<string> GetFilterByTextStrings(NotificationViewModel item)
        {
            var bookmark = item.Bookmark;
            foreach (var str in bookmark.GetFilterByTextStrings())
                yield return str;
            if (bookmark.Channel != null)
                yield return bookmark.Channel.Title;
            yield return bookmark.State.GetDisplayName();
        }
    }
}
