/*
 * Lists the two kinds of records a time-series database request can target; each display name is
 * looked up by key in the application resources.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public enum TimeSeriesDatabaseRequestMode
	{
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_TimeSeriesDatabases_TimeSeriesDatabaseRequestMode_Transactions")]
		Transactions,

		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_TimeSeriesDatabases_TimeSeriesDatabaseRequestMode_TransactionItems")]
		TransactionItems
	}
}
