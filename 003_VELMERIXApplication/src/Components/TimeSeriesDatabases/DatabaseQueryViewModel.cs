using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Components.TimeSeriesDatabases
{
	/// <summary>
	/// The criteria of one table of a time-series database: a text criterion per user field of
	/// the table, joined by the root group's operator. The title is the table's display name.
	/// </summary>
	public class DatabaseQueryViewModel : ViewModel
	{
		public DatabaseQueryGroupViewModel Root { get; } = new DatabaseQueryGroupViewModel();

		/// <summary>
		/// Text criteria have no invalid value, so the query can always be sent.
		/// </summary>
		public bool IsValid => true;

		/// <summary>
		/// Drops the table's fields and their criteria (a new schema is to be read).
		/// </summary>
		public void ClearDefinitions()
		{
			Root.Items.Clear();
		}
	}
}
