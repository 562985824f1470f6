using CentralServer;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters;

/// <summary>
/// The filter of a new tab: every severity and state the filter editor offers, no text, every
/// source.
/// </summary>
public static class DefaultFilterDataFactory
{
    /// <summary>
    /// The severities and states the filter editor offers (FilterEditViewModel); a bookmark's
    /// details offer them too.
    /// </summary>
    public static Severity[] Severities { get; } = { Severity.Info, Severity.Warning, Severity.Error, Severity.Critical, Severity.Failure };
    public static BookmarkState[] States { get; } = { BookmarkState.New, BookmarkState.InProgress, BookmarkState.Closed, BookmarkState.Won };

    public static FilterData Create()
    {
        var filterData = new FilterData();
        filterData.Severities.Reset(Severities);
        filterData.States.Reset(States);
        return filterData;
    }
}
