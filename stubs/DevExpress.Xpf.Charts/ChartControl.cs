// Stand-in for DevExpress.Xpf.Charts.ChartControl (DevExpress WPF charts): a plain control that holds
// its data source, diagram, titles and print options (Stretch arranges it to the printable area); it
// draws no chart.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Printing;

namespace DevExpress.Xpf.Charts
{
	[ContentProperty("Diagram")]
	public class ChartControl : Control, IPrintableControl, IStretchPrintable
	{
		public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
			"DataSource", typeof(object), typeof(ChartControl), new FrameworkPropertyMetadata(null));

		public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register(
			"Diagram", typeof(Diagram), typeof(ChartControl), new FrameworkPropertyMetadata(null));

		public ChartControl()
		{
			Titles = new TitleCollection();
			// Titles are logical children, so they take the chart's DataContext.
			Titles.CollectionChanged += (sender, e) =>
			{
				if (e.OldItems != null)
					foreach (object title in e.OldItems)
						RemoveLogicalChild(title);
				if (e.NewItems != null)
					foreach (object title in e.NewItems)
						AddLogicalChild(title);
			};
		}

		public object DataSource
		{
			get { return GetValue(DataSourceProperty); }
			set { SetValue(DataSourceProperty, value); }
		}

		public Diagram Diagram
		{
			get { return (Diagram)GetValue(DiagramProperty); }
			set { SetValue(DiagramProperty, value); }
		}

		public TitleCollection Titles { get; set; }

		public ChartPrintOptions PrintOptions { get; set; }

		bool IStretchPrintable.StretchToPrintableArea
		{
			get { return PrintOptions != null && PrintOptions.SizeMode == PrintSizeMode.Stretch; }
		}
	}

	public class TitleCollection : ObservableCollection<TitleBase>
	{
	}

	public class ChartPrintOptions
	{
		public PrintSizeMode SizeMode { get; set; }
	}

	public enum PrintSizeMode
	{
		None,
		Stretch
	}
}
