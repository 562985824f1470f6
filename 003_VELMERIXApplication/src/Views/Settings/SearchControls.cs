using System.Windows;

namespace VELMERIX.Application.Views.Settings
{
	/// <summary>
	/// Marks the parts of a settings page that the settings search looks through: a search group
	/// holds search items, whose texts are matched.
	/// </summary>
	public static class SearchControls
	{
		public static readonly DependencyProperty SearchModeProperty = DependencyProperty.RegisterAttached(
			"SearchMode", typeof(SearchControlsMode), typeof(SearchControls), new PropertyMetadata(SearchControlsMode.None));

		public static SearchControlsMode GetSearchMode(this DependencyObject element)
		{
			return (SearchControlsMode)element.GetValue(SearchModeProperty);
		}

		public static void SetSearchMode(DependencyObject element, SearchControlsMode value)
		{
			element.SetValue(SearchModeProperty, value);
		}
	}
}
