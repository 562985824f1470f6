namespace VELMERIX.Application.Views.Generic.SearchCriterias
{
	/// <summary>
	/// A text to search for.
	/// </summary>
	public class StringSearchCriteria : SearchCriteria
	{
		private string _criteria = string.Empty;

		public string Criteria
		{
			get => _criteria;
			set => SetProperty(ref _criteria, value);
		}
	}
}
