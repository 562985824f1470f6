/*
 * Event data for a search request; it carries no values.
 */
using System;

namespace VELMERIX.Application.Views.Generic.SearchCriterias
{
	public class SearchRequestedEventArgs : EventArgs
	{
	}
}
