/*
 * Builds each results grid column from a TimeSeriesDatabaseColumn. The header is the column title,
 * and the cell template is XAML text that binds a HighlightableTextBlock to
 * DataPath.Data[DataKey].
 */
using System.Security;
using VELMERIX.Controls.Behaviors;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
	public class TimeSeriesDatabaseGridViewColumnProvider : DynamicGridViewColumnProvider<TimeSeriesDatabaseColumn>
	{
		protected override string GetColumnTitle(TimeSeriesDatabaseColumn column)
		{
			return column.Title;
		}

		protected override string GetColumnCellTemplate(TimeSeriesDatabaseColumn column)
		{
			// For DataPath "MasterData" and DataKey "f1" the binding path is MasterData.Data[f1].
			var bindingExpression = column.DataPath + ".Data[" + column.DataKey + "]";
			var highlight = string.Empty;
			if (!string.IsNullOrEmpty(column.Highlights))
				highlight = "Highlight=\"" + SecurityElement.Escape(column.Highlights) + "\"";
			return @"
				<DataTemplate
					xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
					xmlns:local=""clr-namespace:VELMERIX.Application.Views.Layouts.TimeSeriesDatabases;assembly=VMSMonitor"">
						<local:HighlightableTextBlock Text=""{Binding Path=" + bindingExpression + @"}"" " + highlight + @" />
				</DataTemplate>";
		}
	}
}
