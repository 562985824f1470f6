namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Gives, for each data column of a grid view, its title and its cell template (XAML text).
    /// </summary>
    public abstract class DynamicGridViewColumnProvider<T>
    {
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
