// Stand-in for DevExpress.Xpf.Grid (DataControlBase, GridControl, GridColumn, TableView): a plain
// control that holds its rows, its columns and its view; it draws no grid.
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Printing;

namespace DevExpress.Xpf.Grid
{
	public abstract class DataControlBase : Control
	{
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			"ItemsSource", typeof(IEnumerable), typeof(DataControlBase), new FrameworkPropertyMetadata(null));

		/// <summary>When true, a grid measures to the full height of its rows instead of scrolling.</summary>
		public static bool AllowInfiniteGridSize { get; set; }

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
	}

	[ContentProperty("Columns")]
	public class GridControl : DataControlBase
	{
		public GridControl()
		{
			Columns = new GridColumnCollection();
			View = new TableView();
		}

		public GridColumnCollection Columns { get; private set; }

		public DataViewBase View { get; set; }
	}

	public class GridColumnCollection : ObservableCollection<GridColumn>
	{
		/// <summary>The column bound to the field, or null.</summary>
		public GridColumn this[string fieldName]
		{
			get { return this.FirstOrDefault(column => column.FieldName == fieldName); }
		}
	}

	public class GridColumn : FrameworkContentElement
	{
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
			"Visible", typeof(bool), typeof(GridColumn), new FrameworkPropertyMetadata(true));

		public string FieldName { get; set; }

		public bool Visible
		{
			get { return (bool)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
	}

	public abstract class DataViewBase : Control, IPrintableControl
	{
	}

	public class TableView : DataViewBase
	{
	}
}
