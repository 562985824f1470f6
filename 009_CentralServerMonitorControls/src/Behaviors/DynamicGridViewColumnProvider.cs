using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Makes the columns of a grid view from data: one column per data column, with the title
    /// and the cell template (XAML text) the subclass gives for it.
    /// </summary>
    public abstract class DynamicGridViewColumnProvider<T>
    {
        /// <summary>
        /// Replaces the columns of view with one column for each of columns, in order.
        /// </summary>
        public void UpdateColumns(GridView view, IEnumerable<T> columns)
        {
            view.Columns.Clear();
            foreach (var column in columns)
            {
                view.Columns.Add(new GridViewColumn
                {
                    Header = GetColumnTitle(column),
                    CellTemplate = (DataTemplate)XamlReader.Parse(GetColumnCellTemplate(column))
                });
            }
        }

        protected abstract string GetColumnTitle(T column);

        protected abstract string GetColumnCellTemplate(T column);
    }

    public static class DynamicGridViewColumnProvider
    {
        /// <summary>
        /// A cell template that shows the value at path as trimmed text.
        /// </summary>
        public static string CreateTrimmedTextBlockCellDataTemplate(string path)
        {
            return @"
				<DataTemplate
					xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
					xmlns:controls=""clr-namespace:VELMERIX.Controls;assembly=CentralServerMonitor.Controls"">
						<controls:TrimmedTextBlock Text=""{Binding Path=" + path + @"}"" />
				</DataTemplate>";
        }
    }
}
