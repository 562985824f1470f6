using CentralServer;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters;

/// <summary>
/// The filter of a new tab: every severity and state the filter editor offers, no text, every
/// source.
/// </summary>
public static class DefaultFilterDataFactory
{
    public static FilterData Create()
    {
        var filterData = new FilterData();
        filterData.Severities.Reset(new[] { Severity.Info, Severity.Warning, Severity.Error, Severity.Critical, Severity.Failure });
        filterData.States.Reset(new[] { BookmarkState.New, BookmarkState.InProgress, BookmarkState.Closed, BookmarkState.Won });
        return filterData;
    }
}
