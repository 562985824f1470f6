using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Components.TimeSeriesDatabases
{
	/// <summary>
	/// A text criterion on one field: the field's text contains Value. An empty value sets no
	/// condition.
	/// </summary>
	public class DatabaseQueryFieldViewModel : ViewModel
	{
		private string _value = string.Empty;

		public DatabaseQueryFieldViewModel(string fieldId, string title)
		{
			FieldId = fieldId;
			Title = title;
		}

		public string FieldId { get; }

		public string Value
		{
			get => _value;
			set => SetProperty(ref _value, value ?? string.Empty);
		}
	}
}
