/*
 * Matches notifications against a copy of FilterData taken at construction, so later edits to the
 * source filter do not change its results. Filter accepts only user bookmark notifications whose
 * severity and state are both selected, whose text strings match the parsed query, and whose
 * source passes FilterBySource. An empty severity or state selection therefore rejects every
 * notification.
 */
using System.Linq;
using Quanelin.Queries;
using VELMERIX.Application.Services.Resources.Notifications;
using VELMERIX.Application.Views.Layouts.Notifications.Filters.Sources;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters;

internal class NotificationFilter : INotificationFilter
{
    private readonly FilterData _filterData;
    private readonly GenericStringQuery _query = new();

    public NotificationFilter(FilterData filterData)
    {
        _filterData = filterData.DeepCopy();
        _query.ParseQuery(_filterData.Text);
    }

    public bool Filter(NotificationFilterContext context, NotificationData data)
    {
        if (data.Notification is not UserBookmarkNotification notification)
            return false;

        if (!_filterData.Severities.Contains(notification.Bookmark.Severity))
            return false;

        if (!_filterData.States.Contains(notification.Bookmark.State))
            return false;

        if (!FilterByText(notification))
            return false;

        if (!FilterBySource(context, data.Identifier, notification))
            return false;

        return true;
    }

    private bool FilterByText(UserBookmarkNotification notification)
    {
        return _query.MatchStrings(notification.Bookmark.GetFilterByTextStrings());
    }

    private bool FilterBySource(NotificationFilterContext context, NotificationIdentifier identifier, UserBookmarkNotification notification)
    {
        SourceFilterData sourceFilterData = _filterData.SourceFilterData;

        // Source rules: an empty map accepts any source and a server missing from the map is
        // rejected. An empty set accepts the whole server; otherwise the channel itself, or one of
        // its parents in the server relations, must be in the set.
        if (sourceFilterData.Resources.Count == 0)
            return true;

        var serverResources = sourceFilterData.Resources.TryGetOrNull(notification.Bookmark.ServerIdentifier);

        if (serverResources == null)
            return false;

        if (serverResources.Count == 0)
            return true;

        if (serverResources.Contains(notification.Bookmark.ChannelIdentifier))
            return true;

        ServerRelations relations = context.GetServerRelations(identifier.ServerCookie);

        if (relations == null)
            return false;

        return relations.GetParents(notification.Bookmark.ChannelIdentifier).Any(parent => serverResources.Contains(parent));
    }
}
