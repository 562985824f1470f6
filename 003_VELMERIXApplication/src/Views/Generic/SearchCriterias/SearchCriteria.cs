using VELMERIX.Common;

namespace VELMERIX.Application.Views.Generic.SearchCriterias
{
	/// <summary>
	/// One criterion of a search form: its title and description, and whether the user chose to
	/// use it (an optional criterion can be left out).
	/// </summary>
	public abstract class SearchCriteria : NotifyPropertyChanged
	{
		private string _title;
		private string _description;
		private bool _isOptional;
		private bool _isSelected = true;
		private bool _isValid = true;

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public string Description
		{
			get => _description;
			set => SetProperty(ref _description, value);
		}

		public bool IsOptional
		{
			get => _isOptional;
			set => SetProperty(ref _isOptional, value);
		}

		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}

		/// <summary>
		/// Whether what the user entered makes a criterion; the criterion tells.
		/// </summary>
		public bool IsValid
		{
			get => _isValid;
			protected set => SetProperty(ref _isValid, value);
		}
	}
}
