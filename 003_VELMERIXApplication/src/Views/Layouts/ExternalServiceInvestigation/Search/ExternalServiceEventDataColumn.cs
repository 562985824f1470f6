/*
 * Describes one dynamic grid column: the DataDictionary key it reads, the header title and the
 * cell style, which defaults to plain text.
 */
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceEventDataColumn
	{
		public enum Appearance
		{
			Default,
			Colored,
		}
		public ExternalServiceEventDataColumn(string key, string title, Appearance cellAppearance = Appearance.Default)
		{
			Key = key;
			Title = title;
			CellAppearance = cellAppearance;
		}
		public string Key { get; set; }
		public string Title { get; set; }
		public Appearance CellAppearance { get; set; }
	}
}
