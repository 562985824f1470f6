/*
 * Turns user bookmarks into export data with named time, title and channel columns and five
 * additional fields per bookmark.
 */
using System.Collections.Generic;
using System.Linq;
using Quanelin.Export;
using Quanelin.Localization;
using VELMERIX.Application.Services.Resources;
using Strings = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Generic.Export.EventEntries
{
	/// <summary>
	/// Makes export entries of bookmarks: the bookmark's time, title and channel, then its severity,
	/// state, time of change, description and user comments.
	/// </summary>
	public class BookmarksToEventEntriesExportDataConverter
	{
		public EventEntriesExportData Convert(IEnumerable<UserBookmark> bookmarks)
		{
			var data = new EventEntriesExportData
			{
				TimeColumn = Strings.STR_SearchBookmarksViewModel_BookmarkTime,
				TitleColumn = Strings.STR_SearchBookmarksViewModel_BookmarkTitle,
				SourceColumn = Strings.STR_ChannelsPaneViewModel_Title
			};

			// The bookmarks sequence must not be null, because foreach walks it once.
			foreach (var bookmark in bookmarks)
			{
				var entry = new EventEntryExportData
				{
					Time = bookmark.SinceTime,
					Title = bookmark.Title,
					SourceTitle = bookmark.Channel?.Title ?? string.Empty
				};
				// Every entry gets the same five fields in the same order. The CSV export builds
				// its columns from the first entry's fields and looks each one up by title, so the
				// fields must match.
				entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(Strings.STR_Bookmark_Severity, bookmark.Severity.GetDisplayName()));
				entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(Strings.STR_Bookmark_State, bookmark.State.GetDisplayName()));
				// "g" is the current culture's short date and short time pattern.
				entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(Strings.STR_SearchBookmarksViewModel_UpdateTime, bookmark.UpdateTime.ToString("g")));
				entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(Strings.STR_Description, bookmark.Description));
				// Only comments of Text type are kept, joined with "; ". If there are none, the
				// field is an empty string.
				entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(Strings.STR_SearchBookmarksViewModel_Comment,
					string.Join("; ", bookmark.Comments.Where(x => x.Type == Quanelin.DomainResources.BookmarkCommentType.Text).Select(x => x.Description))));
				data.Add(entry);
			}

			return data;
		}
	}
}
