/*
 * Builds grid columns for external-service events, one per ExternalServiceEventDataColumn. Each
 * column's title comes straight from the descriptor. Its cell template is XAML text that binds to
 * the event's DataDictionary entry under the column key, through that entry's ValueTitle. The
 * column's CellAppearance picks either a trimmed text cell or a text cell inside a grid filled
 * with the event's TagColor.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using System.Collections.Immutable;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceDynamicGridViewColumnProvider :
		DynamicGridViewColumnProvider<ExternalServiceEventDataColumn>
	{
		protected override string GetColumnTitle(ExternalServiceEventDataColumn column)
		{
			return column.Title;
		}
		protected override string GetColumnCellTemplate(ExternalServiceEventDataColumn column)
		{
			// The key is spliced in verbatim as a binding indexer. For example, key "Plate" yields
			// "Event.DataDictionary[Plate].ValueTitle".
			string path = "Event.DataDictionary[" + column.Key + "].ValueTitle";

			return CreateCellDataTemplate(column, path);
		}
		string CreateCellDataTemplate(ExternalServiceEventDataColumn column, string path)
		{
			// Any Appearance value other than Colored falls back to the plain trimmed text
			// template, including values added to the enum later.
			switch (column.CellAppearance)
			{
				case ExternalServiceEventDataColumn.Appearance.Default:
					return DynamicGridViewColumnProvider.CreateTrimmedTextBlockCellDataTemplate(path);
				case ExternalServiceEventDataColumn.Appearance.Colored:
					return CreateTagColoredCellDataTemple(path);
				default:
					return DynamicGridViewColumnProvider.CreateTrimmedTextBlockCellDataTemplate(path);
			}
		}
		/// <summary>
		/// Returns XAML source, not a DataTemplate object. ColorToBrushConverter is a
		/// StaticResource, so it must be resolvable wherever this text is parsed.
		/// </summary>
		static string CreateTagColoredCellDataTemple(string path)
		{
			return
				@"
				<DataTemplate
					xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
					xmlns:controls=""clr-namespace:VELMERIX.Controls;assembly=CentralServerMonitor.Controls"">
						<Grid Background=""{Binding Path=Event.TagColor, Converter={StaticResource ColorToBrushConverter}}""
							  Margin=""0,3,0,3""
							  VerticalAlignment=""Center""
							  HorizontalAlignment=""Center"">
							<controls:TrimmedTextBlock Text=""{Binding Path=" + path + @"}""
													   Margin=""4""/>
						</Grid>
				</DataTemplate>";
		}
	}
}
