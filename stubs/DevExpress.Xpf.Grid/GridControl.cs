// Stand-in for DevExpress.Xpf.Grid (DataControlBase, GridControl, GridColumn, TableView): a control that
// shows its view, a table view that draws a header of the visible columns' field names and under it
// each row of the control's ItemsSource, each cell the row's value of its column's field. The view
// always takes the full height of its rows: it does not scroll.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Printing;

namespace DevExpress.Xpf.Grid
{
	public abstract class DataControlBase : Control
	{
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			"ItemsSource", typeof(IEnumerable), typeof(DataControlBase), new FrameworkPropertyMetadata(null, OnItemsSourceChanged));

		/// <summary>When true, a grid measures to the full height of its rows instead of scrolling
		/// (the stand-in's view never scrolls).</summary>
		public static bool AllowInfiniteGridSize { get; set; }

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public DataViewBase View { get; protected set; }

		private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The view is measured and printed on its own, so its rows are read again there.
			((DataControlBase)d).View.InvalidateMeasure();
			((DataControlBase)d).View.InvalidateVisual();
		}
	}

	[ContentProperty("Columns")]
	public class GridControl : DataControlBase
	{
		public GridControl()
		{
			Columns = new GridColumnCollection();
			View = new TableView { Grid = this };
			AddVisualChild(View);
		}

		public GridColumnCollection Columns { get; private set; }

		protected override int VisualChildrenCount
		{
			get { return 1; }
		}

		protected override Visual GetVisualChild(int index)
		{
			return View;
		}

		protected override Size MeasureOverride(Size constraint)
		{
			View.Measure(constraint);
			return View.DesiredSize;
		}

		protected override Size ArrangeOverride(Size arrangeSize)
		{
			View.Arrange(new Rect(arrangeSize));
			return arrangeSize;
		}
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
		internal GridControl Grid { get; set; }
	}

	public class TableView : DataViewBase
	{
		// The header's and the rows' cell texts, read as the view is measured.
		private List<string[]> _lines = new List<string[]>();

		protected override Size MeasureOverride(Size constraint)
		{
			List<GridColumn> columns = Grid.Columns.Where(column => column.Visible).ToList();
			_lines = new List<string[]> { columns.Select(column => column.FieldName).ToArray() };
			foreach (object row in Grid.ItemsSource ?? new object[0])
				_lines.Add(columns.Select(column => Convert.ToString(TypeDescriptor.GetProperties(row)[column.FieldName]?.GetValue(row), CultureInfo.CurrentCulture)).ToArray());
			// Columns are as wide as each other: the view's width shared, or the widest text.
			double width = _lines.SelectMany(cells => cells).Select(cell => Text(cell).Width + 8).DefaultIfEmpty(0).Max();
			return new Size(double.IsInfinity(constraint.Width) ? width * columns.Count : constraint.Width, _lines.Count * LineHeight);
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
			Pen pen = new Pen(Foreground, 0.5);
			for (int line = 0; line < _lines.Count; line++)
			{
				double width = RenderSize.Width / _lines[line].Length;
				for (int cell = 0; cell < _lines[line].Length; cell++)
					drawingContext.DrawText(Text(_lines[line][cell]), new Point(cell * width + 4, line * LineHeight + 2));
				drawingContext.DrawLine(pen, new Point(0, (line + 1) * LineHeight), new Point(RenderSize.Width, (line + 1) * LineHeight));
			}
		}

		private double LineHeight
		{
			get { return FontSize * FontFamily.LineSpacing + 4; }
		}

		private FormattedText Text(string text)
		{
			return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection,
				new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
		}
	}
}
