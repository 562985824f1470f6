/*
 * Composite collection of timeline bookmarks that adds no members of its own.
 */
using VELMERIX.Common;
using VELMERIX.Controls.TimelineControls;

namespace VELMERIX.Application.Views.Layouts
{
	public class CompositeTimelineBookmarksSource : CompositeBindingCollection<ITimelineBookmark>
	{
	}
}
