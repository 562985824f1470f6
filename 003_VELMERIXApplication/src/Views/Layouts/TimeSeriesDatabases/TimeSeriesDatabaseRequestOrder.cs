/*
 * Lists the two sort directions for a time-series database request; each display name is looked up
 * by key in the application resources.
 */
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public enum TimeSeriesDatabaseRequestOrder
	{
		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_TimeSeriesDatabases_TimeSeriesDatabaseRequestOrder_Ascending")]
		Ascending,

		[Display(ResourceType = typeof(Properties.Resources), Name = "STR_TimeSeriesDatabases_TimeSeriesDatabaseRequestOrder_Descending")]
		Descending
	}
}
