/*
 * Describes one results grid column: its title, data path and key, highlight terms and
 * master-column flag.
 */
namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseColumn
	{
		public bool IsMasterColumn { get; set; } = false;
		public string DataPath { get; set; }
		public string DataKey { get; set; }
		public string Title { get; set; }
		public string Highlights { get; set; }
	}
}
