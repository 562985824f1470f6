/*
 * Three search control modes: none, search group or search item.
 */
namespace VELMERIX.Application.Views.Settings
{
	public enum SearchControlsMode
	{
		None,
		SearchGroup,
		SearchItem
	}
}
