/*
 * States of an external service search: welcome, searching, nothing found, or ready.
 */
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search {
    public enum ExternalServiceSearchState {
		Welcome,
		Searching,
		NothingFound,
		Ready
    }
}
