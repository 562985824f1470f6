// Stand-in for DevExpress.Xpf.Charts.ChartControl (DevExpress WPF charts): a control that draws its
// background, its titles (docked at its top or bottom) and, in the space they leave, its data source:
// a source of Series (each with a SeriesName and Items) as bars grouped by argument, one colour per
// series, over an axis of arguments and one of values; a source of Items as the slices of a pie. Each
// item gives its ArgumentMember and ValueMember. Its print options' Stretch arranges it to the
// printable area.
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

namespace DevExpress.Xpf.Charts
{
	[ContentProperty("Diagram")]
	public class ChartControl : Control, IPrintableControl, IStretchPrintable
	{
		public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
			"DataSource", typeof(object), typeof(ChartControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register(
			"Diagram", typeof(Diagram), typeof(ChartControl), new FrameworkPropertyMetadata(null));

		private static readonly Brush[] Palette =
			{ Brushes.SteelBlue, Brushes.DarkOrange, Brushes.SeaGreen, Brushes.IndianRed, Brushes.MediumPurple, Brushes.Goldenrod };

		// What the titles leave of the chart: the diagram's space.
		private Rect _diagram;

		static ChartControl()
		{
			ForegroundProperty.OverrideMetadata(typeof(ChartControl), new FrameworkPropertyMetadata { AffectsRender = true });
			BackgroundProperty.OverrideMetadata(typeof(ChartControl), new FrameworkPropertyMetadata { AffectsRender = true });
		}

		public ChartControl()
		{
			Titles = new TitleCollection();
			// Titles are logical children, so they take the chart's DataContext, and visual ones, so
			// they are drawn.
			Titles.CollectionChanged += (sender, e) =>
			{
				if (e.OldItems != null)
					foreach (TitleBase title in e.OldItems)
					{
						RemoveLogicalChild(title);
						RemoveVisualChild(title);
					}
				if (e.NewItems != null)
					foreach (TitleBase title in e.NewItems)
					{
						AddLogicalChild(title);
						AddVisualChild(title);
					}
				InvalidateMeasure();
			};
		}

		public object DataSource
		{
			get { return GetValue(DataSourceProperty); }
			set { SetValue(DataSourceProperty, value); }
		}

		/// <summary>
		/// The diagram is stored but never drawn: the bars or pie come from DataSource alone,
		/// whereas DevExpress draws the series its diagram holds.
		/// </summary>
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

		protected override int VisualChildrenCount
		{
			get { return Titles.Count; }
		}

		protected override Visual GetVisualChild(int index)
		{
			return Titles[index];
		}

		protected override Size MeasureOverride(Size constraint)
		{
			foreach (TitleBase title in Titles)
				title.Measure(constraint);
			return new Size();
		}

		protected override Size ArrangeOverride(Size arrangeSize)
		{
			double top = 0, bottom = arrangeSize.Height;
			foreach (TitleBase title in Titles)
			{
				Size size = title.DesiredSize;
				double y = top;
				if (title.Dock == Dock.Bottom)
					y = bottom -= size.Height;
				else
					top += size.Height;
				title.Arrange(new Rect((arrangeSize.Width - size.Width) / 2, y, size.Width, size.Height));
			}
			_diagram = new Rect(0, top, arrangeSize.Width, Math.Max(0, bottom - top));
			return arrangeSize;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
			if (Member(DataSource, "Series") is IEnumerable series)
				DrawBars(drawingContext, series.Cast<object>().Select(item => ((IEnumerable)Member(item, "Items")).Cast<object>()).ToList());
			else if (Member(DataSource, "Items") is IEnumerable items)
				DrawPie(drawingContext, items.Cast<object>().ToList());
		}

		private void DrawBars(DrawingContext drawingContext, List<IEnumerable<object>> series)
		{
			List<object> arguments = series.SelectMany(items => items).Select(item => Member(item, "ArgumentMember")).Distinct().OrderBy(argument => argument).ToList();
			double max = series.SelectMany(items => items).Select(Value).DefaultIfEmpty(0).Max();
			FormattedText maxText = Text(max);
			// The values' axis at the left, the arguments' axis at the bottom, each with room for its labels.
			Rect plot = new Rect(_diagram.Left + maxText.Width + 8, _diagram.Top + maxText.Height,
				Math.Max(0, _diagram.Width - maxText.Width - 16), Math.Max(0, _diagram.Height - maxText.Height * 3));
			Pen axis = new Pen(Foreground, 1);
			drawingContext.DrawLine(axis, plot.TopLeft, plot.BottomLeft);
			drawingContext.DrawLine(axis, plot.BottomLeft, plot.BottomRight);
			drawingContext.DrawText(maxText, new Point(plot.Left - maxText.Width - 4, plot.Top - maxText.Height / 2));
			FormattedText zeroText = Text(0);
			drawingContext.DrawText(zeroText, new Point(plot.Left - zeroText.Width - 4, plot.Bottom - zeroText.Height / 2));
			if (arguments.Count == 0 || max <= 0 || plot.Width <= 0)
				return;

			double slot = plot.Width / arguments.Count, bar = slot * 0.8 / series.Count;
			for (int index = 0; index < series.Count; index++)
				foreach (object item in series[index])
				{
					double height = Value(item) / max * plot.Height;
					double left = plot.Left + arguments.IndexOf(Member(item, "ArgumentMember")) * slot + slot * 0.1 + index * bar;
					drawingContext.DrawRectangle(Palette[index % Palette.Length], null, new Rect(left, plot.Bottom - height, bar, Math.Max(0, height)));
				}
			// Every so many arguments are labelled, as many as fit side by side.
			List<FormattedText> labels = arguments.Select(Text).ToList();
			int step = (int)Math.Ceiling((labels.Max(label => label.Width) + 8) / slot);
			for (int index = 0; index < labels.Count; index += step)
				drawingContext.DrawText(labels[index], new Point(plot.Left + (index + 0.5) * slot - labels[index].Width / 2, plot.Bottom + 4));
		}

		private void DrawPie(DrawingContext drawingContext, List<object> items)
		{
			double total = items.Sum(Value);
			double radius = Math.Min(_diagram.Width, _diagram.Height) * 0.35;
			if (total <= 0 || radius <= 0)
				return;

			Point center = new Point(_diagram.Left + _diagram.Width / 2, _diagram.Top + _diagram.Height / 2);
			Pen outline = new Pen(Background, 1);
			double angle = -Math.PI / 2;
			for (int index = 0; index < items.Count; index++)
			{
				double sweep = Value(items[index]) / total * 2 * Math.PI;
				Brush brush = Palette[index % Palette.Length];
				if (sweep >= 2 * Math.PI)
					drawingContext.DrawEllipse(brush, outline, center, radius, radius);
				else if (sweep > 0)
				{
					StreamGeometry slice = new StreamGeometry();
					using (StreamGeometryContext context = slice.Open())
					{
						context.BeginFigure(center, true, true);
						context.LineTo(OnCircle(center, radius, angle), true, false);
						context.ArcTo(OnCircle(center, radius, angle + sweep), new Size(radius, radius), 0, sweep > Math.PI,
							SweepDirection.Clockwise, true, false);
					}
					drawingContext.DrawGeometry(brush, outline, slice);
				}
				// Each slice is labelled with its argument and value beside its middle.
				FormattedText label = Text(string.Format(CultureInfo.CurrentCulture, "{0}: {1}",
					Member(items[index], "ArgumentMember"), Member(items[index], "ValueMember")));
				Point middle = OnCircle(center, radius + 8, angle + sweep / 2);
				drawingContext.DrawText(label, new Point(middle.X < center.X ? middle.X - label.Width : middle.X, middle.Y - label.Height / 2));
				angle += sweep;
			}
		}

		private static Point OnCircle(Point center, double radius, double angle)
		{
			return new Point(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle));
		}

		private FormattedText Text(object value)
		{
			return new FormattedText(Convert.ToString(value, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, FlowDirection,
				new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
		}

		private static double Value(object item)
		{
			return Convert.ToDouble(Member(item, "ValueMember"), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads a property by a fixed name, so items must expose properties literally called
		/// ArgumentMember and ValueMember; DevExpress reads whichever properties a series'
		/// ArgumentDataMember and ValueDataMember name.
		/// </summary>
		private static object Member(object source, string name)
		{
			return source == null ? null : TypeDescriptor.GetProperties(source)[name]?.GetValue(source);
		}
	}

	public class TitleCollection : ObservableCollection<TitleBase>
	{
	}

	public class ChartPrintOptions
	{
		public PrintSizeMode SizeMode { get; set; }
	}

	/// <summary>
	/// DevExpress also has Zoom and ProportionalZoom; this stub knows only None and Stretch.
	/// </summary>
	public enum PrintSizeMode
	{
		None,
		Stretch
	}
}
