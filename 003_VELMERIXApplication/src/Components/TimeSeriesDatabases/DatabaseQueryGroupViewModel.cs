using VELMERIX.Common;
using VELMERIX.Controls.MVVM;
using VMSTimeSeriesDatabases.Serialization;

namespace VELMERIX.Application.Components.TimeSeriesDatabases
{
	/// <summary>
	/// Criteria joined by one logical operator (And unless chosen otherwise).
	/// </summary>
	public class DatabaseQueryGroupViewModel : ViewModel
	{
		private LogicalOperator _logicalOperator = LogicalOperator.And;

		public LogicalOperator LogicalOperator
		{
			get => _logicalOperator;
			set => SetProperty(ref _logicalOperator, value);
		}

		public BindingCollection<DatabaseQueryFieldViewModel> Items { get; } = new BindingCollection<DatabaseQueryFieldViewModel>();
	}
}
