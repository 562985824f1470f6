/*
 * Holds a search form's criteria and passes on the user's search and cancel requests as events.
 * IsSearching and IsCancelable are plain notifying flags that the listener sets; this class never
 * changes them.
 */
using System;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Generic.SearchCriterias
{
	/// <summary>
	/// A search form: its criteria, and the search and cancel requests of the user.
	/// </summary>
	public class SearchCriteriasViewModel : NotifyPropertyChanged
	{
		private bool _isSearching;
		private bool _isCancelable;

		public SearchCriteriasViewModel()
		{
			Criterias = new BindingCollection<SearchCriteria>();
		}

		public event EventHandler<SearchRequestedEventArgs> SearchRequested;

		public event EventHandler CancelRequested;

		public BindingCollection<SearchCriteria> Criterias { get; private set; }

		public bool IsSearching
		{
			get => _isSearching;
			set => SetProperty(ref _isSearching, value);
		}

		public bool IsCancelable
		{
			get => _isCancelable;
			set => SetProperty(ref _isCancelable, value);
		}

		public void AddCriterias(params SearchCriteria[] criterias)
		{
			Criterias.AddRange(criterias);
		}

		public void Search()
		{
			// When no handler is attached, Search and Cancel do nothing.
			SearchRequested?.Invoke(this, new SearchRequestedEventArgs());
		}

		public void Cancel()
		{
			CancelRequested?.Invoke(this, EventArgs.Empty);
		}
	}
}
