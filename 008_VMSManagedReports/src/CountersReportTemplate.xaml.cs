/*
 * A WPF user control that shows counter data as a chart and a grid, with display settings held in
 * dependency properties. Assigning ChartDataSource or PieChartDataSource runs a coerce callback
 * that copies the points into GridDataSource and sets the date axis unit and label format from
 * VisualizationSectionDividers. A changed callback then reapplies that unit and format when the
 * source for the current chart type has data. ExportPdf works on the template found in
 * DataContext: it switches colours and visibility for print, joins the chart and grid into one
 * PDF, and restores the screen state in a finally block.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using VMSManagedReports.Chart_Settings;
using VMSManagedReports.DataSources;
using VMSManagedReports.Properties;

namespace VMSManagedReports
{
    public partial class CountersReportTemplate : UserControl, IPrintableControlContainer
    {
        /// <summary>
        /// Setting the collection before InitializeComponent gives this instance its own rows, so
        /// XAML bindings never reach the shared default. The two sources are assigned after it, and
        /// their callbacks already read and fill GridDataSource. PieChartDataSource is set first,
        /// while ChartDataSource is still null, so OnDataSourceChanged returns early for the
        /// default bar chart.
        /// </summary>
        public CountersReportTemplate()
        {
            SetCurrentValue(GridDataSourceProperty, new ObservableCollection<GridDataItem>());
            InitializeComponent();
            PieChartDataSource = new PieChartDataSource();
            ChartDataSource = new ChartsDataSource();
        }

		#region Properties
		/// <summary>
		/// OnDataSourceChanging acts as the coerce callback and fills the grid before the value is
		/// stored. OnDataSourceChanged runs afterwards.
		/// </summary>
		public static readonly DependencyProperty ChartDataSourceProperty = DependencyProperty.Register
			("ChartDataSource", typeof(ChartsDataSource), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(null, OnDataSourceChanged, OnDataSourceChanging));

		/// <summary>
		/// This property shares both callbacks with ChartDataSourceProperty, and they tell the two
		/// sources apart by their runtime type.
		/// </summary>
		public static readonly DependencyProperty PieChartDataSourceProperty = DependencyProperty.Register
			("PieChartDataSource", typeof(SeriesDataSource), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(null, OnDataSourceChanged, OnDataSourceChanging));

		public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register
			("ChartType", typeof(ChartType), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(ChartType.Bars, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ValuesDisplayModeProperty =
			DependencyProperty.Register("ValuesDisplayMode", typeof(ValuesDisplayMode), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(ValuesDisplayMode.DisplayActualValues,
			FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ValueMemberDisplayFormatProperty =
			DependencyProperty.Register("ValueMemberDisplayFormat", typeof(string), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(string.Empty));

		/// <summary>
		/// The default "{A:y}" equals GetDateTimeFormat(Months), which matches the default divider.
		/// </summary>
		public static readonly DependencyProperty ArgumentMemberDisplayFormatProperty =
			DependencyProperty.Register("ArgumentMemberDisplayFormat", typeof(string), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata("{A:y}", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ChartTitleProperty =
			DependencyProperty.Register("ChartTitle", typeof(string), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata("Bar Chart", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ChartPaletteProperty =
			DependencyProperty.Register("ChartPalette", typeof(List<Color>), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ChartForegroundProperty =
			DependencyProperty.Register("ChartForeground", typeof(Brush), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(Brushes.Black));

        public static readonly DependencyProperty ChartBackgroundProperty =
            DependencyProperty.Register("ChartBackground", typeof(Brush), typeof(CountersReportTemplate),
            new FrameworkPropertyMetadata(Brushes.White));


        /// <summary>
        /// Month matches GetDateTimeMeasureUnit for the default divider, Months.
        /// </summary>
        public static readonly DependencyProperty DateTimeMeasureUnitProperty =
			DependencyProperty.Register("DateTimeMeasureUnit", typeof(DateTimeMeasureUnit), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(DateTimeMeasureUnit.Month, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// Its changed callback keeps DateTimeMeasureUnit and ArgumentMemberDisplayFormat in step
		/// with the divider.
		/// </summary>
		public static readonly DependencyProperty VisualizationSectionDividersProperty =
			DependencyProperty.Register("VisualizationSectionDividers", typeof(VisualizationSectionDividers),
			typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(VisualizationSectionDividers.Months, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
			VisualizationSectionDividersPropertyChanged));

		public static readonly DependencyProperty CountersAggregateFunctionProperty = DependencyProperty.Register
			("CountersAggregateFunction", typeof(CountersAggregateFunction), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(CountersAggregateFunction.Count));

		/// <summary>
		/// This default collection is created once; each instance sets its own in its constructor,
		/// so none shares it.
		/// </summary>
		public static readonly DependencyProperty GridDataSourceProperty = DependencyProperty.Register
			("GridDataSource", typeof(ObservableCollection<GridDataItem>), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(new ObservableCollection<GridDataItem>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty OverlayGridVisibilityProperty =
			DependencyProperty.Register("OverlayGridVisibility", typeof(Visibility), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(Visibility.Hidden, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ExportingPdfLoadingTextProperty =
			DependencyProperty.Register("ExportingPdfLoadingText", typeof(string), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(Properties.Resources.STR_ExportingPdf, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty PrintPdfChartForegroundProperty =
			DependencyProperty.Register("PrintPdfChartForeground", typeof(Brush), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty PrintPdfChartBackgroundProperty =
			DependencyProperty.Register("PrintPdfChartBackground", typeof(Brush), typeof(CountersReportTemplate),
			new FrameworkPropertyMetadata(Brushes.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public string ExportingPdfLoadingText
		{
			get { return (string) GetValue(ExportingPdfLoadingTextProperty); }
			set { SetValue(ExportingPdfLoadingTextProperty, value); }
		}

		public Visibility OverlayGridVisibility
		{
			get { return (Visibility) GetValue(OverlayGridVisibilityProperty); }
			set { SetValue(OverlayGridVisibilityProperty, value); }
		}

		public ChartsDataSource ChartDataSource
		{
			get { return (ChartsDataSource) GetValue(ChartDataSourceProperty); }
			set { SetValue(ChartDataSourceProperty, value); }
		}

		public SeriesDataSource PieChartDataSource
		{
			get { return (SeriesDataSource) GetValue(PieChartDataSourceProperty); }
			set { SetValue(PieChartDataSourceProperty, value); }
		}

		public ChartType ChartType
		{
			get { return (ChartType) GetValue(ChartTypeProperty); }
			set { SetValue(ChartTypeProperty, value); }
		}

		public ValuesDisplayMode ValuesDisplayMode
		{
			get { return (ValuesDisplayMode) GetValue(ValuesDisplayModeProperty); }
			set { SetValue(ValuesDisplayModeProperty, value); }
		}

		public string ValueMemberDisplayFormat
		{
			get { return (string) GetValue(ValueMemberDisplayFormatProperty); }
			set { SetValue(ValueMemberDisplayFormatProperty, value); }
		}

		public string ArgumentMemberDisplayFormat
		{
			get { return (string) GetValue(ArgumentMemberDisplayFormatProperty); }
			set { SetValue(ArgumentMemberDisplayFormatProperty, value); }
		}

		public string ChartTitle
		{
			get { return (string) GetValue(ChartTitleProperty); }
			set { SetValue(ChartTitleProperty, value); }
		}

		public List<Color> ChartPalette
		{
			get { return (List<Color>) GetValue(ChartPaletteProperty); }
			set { SetValue(ChartPaletteProperty, value); }
		}

		public Brush ChartForeground
		{
			get { return (Brush) GetValue(ChartForegroundProperty); }
			set { SetValue(ChartForegroundProperty, value); }
		}

		public Brush PrintPdfChartBackground
		{
			get { return (Brush) GetValue(PrintPdfChartBackgroundProperty); }
			set { SetValue(PrintPdfChartBackgroundProperty, value); }
		}

		public Brush PrintPdfChartForeground
		{
			get { return (Brush) GetValue(PrintPdfChartForegroundProperty); }
			set { SetValue(PrintPdfChartForegroundProperty, value); }
		}

		public Brush ChartBackground
		{
			get { return (Brush)GetValue(ChartBackgroundProperty); }
			set { SetValue(ChartBackgroundProperty, value); }
		}

		public DateTimeMeasureUnit DateTimeMeasureUnit
		{
			get { return (DateTimeMeasureUnit) GetValue(DateTimeMeasureUnitProperty); }
			set { SetValue(DateTimeMeasureUnitProperty, value); }
		}

		public VisualizationSectionDividers VisualizationSectionDividers
		{
			get { return (VisualizationSectionDividers) GetValue(VisualizationSectionDividersProperty); }
			set { SetValue(VisualizationSectionDividersProperty, value); }
		}

		public CountersAggregateFunction CountersAggregateFunction
		{
			get { return (CountersAggregateFunction) GetValue(CountersAggregateFunctionProperty); }
			set { SetValue(CountersAggregateFunctionProperty, value); }
		}

		public ObservableCollection<GridDataItem> GridDataSource
		{
			get { return (ObservableCollection<GridDataItem>) GetValue(GridDataSourceProperty); }
			set { SetValue(GridDataSourceProperty, value); }
		}

		/// <summary>
		/// The list order, chart first and then the grid view, is the order in which ExportPdf adds
		/// pages to the composite PDF.
		/// </summary>
		public IEnumerable<IPrintableControl> Controls
		{
			get { return new List<IPrintableControl> {Chart, DevGrid.View}; }
		}
        #endregion

        /// <summary>
        /// If DataContext is not a CountersReportTemplate, the method returns without writing
        /// anything. When usedCountersNames is null, no bottom title is shown.
        /// </summary>
        public void ExportPdf(string path, List<string> usedCountersNames = null)
		{
			if (!(DataContext is CountersReportTemplate template)) return;
			// This flag is static on DataControlBase, so it affects every grid and is reset in
			// finally.
			DataControlBase.AllowInfiniteGridSize = true;
            // The current brushes are cloned so the finally block can put them back after the
            // print colours are applied.
            Brush chartBackground = template.ChartBackground.Clone();
			Brush chartForeground = template.ChartForeground.Clone();

			template.SetCurrentValue(ChartBackgroundProperty, PrintPdfChartBackground);
			template.SetCurrentValue(ChartForegroundProperty, PrintPdfChartForeground);
			template.DevGrid.SetCurrentValue(VisibilityProperty, Visibility.Visible);
			template.SetCurrentValue(OverlayGridVisibilityProperty, Visibility.Visible);

			XYDiagram2D xyDiagram = template.Chart.Diagram as XYDiagram2D;
			if (xyDiagram != null)
			{
				xyDiagram.AxisX.ActualLabel.SetCurrentValue(ForegroundProperty, PrintPdfChartForeground);
				xyDiagram.AxisY.ActualLabel.SetCurrentValue(ForegroundProperty, PrintPdfChartForeground);
			}
			if (usedCountersNames != null)
			{
				template.BottomChartTitle.SetCurrentValue(TitleBase.VisibleProperty, true);
				template.BottomChartTitleTextBlock.Text = GetCountersNameFormatted(usedCountersNames);
			}
			// This replaces the rows with a copy sorted by date, and the sorted order stays after
			// export. Every ArgumentMember must be a DateTime, or the cast throws before the try
			// block starts.
			GridDataSource = new ObservableCollection<GridDataItem>(GridDataSource
				.OrderBy(x => (System.DateTime)x.ArgumentMember));
			// Pie rows are built without a Group in OnDataSourceChanging, so that column would
			// print empty. The finally block shows it again.
			if (ChartType == ChartType.Pie)
			{
				template.DevGrid.Columns["Group"].Visible = false;
			}
			// The layout passes apply the new colours, visibility and rows before the print
			// documents are created from the controls.
			template.DevGrid.View.UpdateLayout();
			template.DevGrid.UpdateLayout();
			template.UpdateLayout();

			try
			{
				List<TemplatedLink> links = new List<TemplatedLink>();
				foreach (IPrintableControl item in template.Controls)
				{
					// Stretch makes the chart fill the page instead of keeping its on-screen size.
					if (item is ChartControl)
					{
						((ChartControl) item).PrintOptions = new ChartPrintOptions {SizeMode = PrintSizeMode.Stretch};
					}

					// Each control gets its own A4 landscape link with zero margins. Its document
					// is built here, before the composite joins them.
					PrintableControlLink itemLink = new PrintableControlLink(item) 
                    {
                        PaperKind = PaperKind.A4,
                        Landscape = true,
                        Margins = new Margins(0, 0, 0, 0)
					};
                    links.Add(itemLink);
					itemLink.CreateDocument();
				}

				// The composite joins the per-control documents, in Controls order, into a single
				// document that is written to path.
				CompositeLink link = new CompositeLink(links){PaperKind = PaperKind.A4, Landscape = true};
				link.CreateDocument();

				link.PrintingSystem.ExportToPdf(path);
			}
			finally
			{
				// The restore steps run even if export throws. They always collapse the grid and
				// hide the bottom title, whatever their state was before the export.
				DataControlBase.AllowInfiniteGridSize = false;

				template.BottomChartTitle.SetCurrentValue(TitleBase.VisibleProperty, false);
				if (xyDiagram != null)
				{
					xyDiagram.AxisX.ActualLabel.SetCurrentValue(ForegroundProperty, chartForeground);
					xyDiagram.AxisY.ActualLabel.SetCurrentValue(ForegroundProperty, chartForeground);
				}
				template.SetCurrentValue(ChartBackgroundProperty, chartBackground);
				template.SetCurrentValue(ChartForegroundProperty, chartForeground);
				template.DevGrid.SetCurrentValue(VisibilityProperty, Visibility.Collapsed);
				template.SetCurrentValue(OverlayGridVisibilityProperty, Visibility.Hidden);
				if (ChartType == ChartType.Pie)
				{
					template.DevGrid.Columns["Group"].Visible = true;
				}
			}

		}
		/// <summary>
		/// The measure unit always follows the new divider. The label format changes only when the
		/// source for the current chart type has items. Unlike OnDataSourceChanged, a null
		/// PieChartDataSource does not block a non-pie update here. For example, with Hours and a
		/// bar chart that has series, the unit becomes Hour and the format "{A:T}". With no data,
		/// the format keeps whatever the coerce callback set, such as "{A}".
		/// </summary>
		private static void VisualizationSectionDividersPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			VisualizationSectionDividers value = (VisualizationSectionDividers) e.NewValue;
			CountersReportTemplate countersReportTemplate = (CountersReportTemplate) d;
			d.SetCurrentValue(DateTimeMeasureUnitProperty, GetDateTimeMeasureUnit(value));
			if (((countersReportTemplate.ChartDataSource?.Series.Any()==true
			    || countersReportTemplate.ChartType==ChartType.Pie) == false) 
			    || (countersReportTemplate.PieChartDataSource?.Items.Any() == true
			    || countersReportTemplate.ChartType!=ChartType.Pie) == false)
			{
				return;
			}
			countersReportTemplate.SetCurrentValue(ArgumentMemberDisplayFormatProperty, GetDateTimeFormat(value));
		}

		/// <summary>
		/// Weeks and Days share the short date pattern, and Hours and Minutes share the long time
		/// pattern. Any enum value not listed throws.
		/// </summary>
		private static string GetDateTimeFormat(VisualizationSectionDividers value)
		{
			switch (value)
			{
				case VisualizationSectionDividers.Months:
					return "{A:y}";
				case VisualizationSectionDividers.Weeks:
					return "{A:d}";
				case VisualizationSectionDividers.Days:
					return "{A:d}";
				case VisualizationSectionDividers.Hours:
					return "{A:T}";
				case VisualizationSectionDividers.Minutes:
					return "{A:T}";
				default:
					throw new System.ArgumentOutOfRangeException("value", value, null);
			}
		}

		/// <summary>
		/// Each divider maps to exactly one measure unit. Values outside the five listed throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static DateTimeMeasureUnit GetDateTimeMeasureUnit(VisualizationSectionDividers value)
		{
			switch (value)
			{
				case VisualizationSectionDividers.Months:
					return DateTimeMeasureUnit.Month;
				case VisualizationSectionDividers.Weeks:
					return DateTimeMeasureUnit.Week;
				case VisualizationSectionDividers.Days:
					return DateTimeMeasureUnit.Day;
				case VisualizationSectionDividers.Hours:
					return DateTimeMeasureUnit.Hour;
				case VisualizationSectionDividers.Minutes:
					return DateTimeMeasureUnit.Minute;
				default:
					throw new System.ArgumentOutOfRangeException("value", value, null);
			}
		}

		/// <summary>
		/// The check reads the current values of both sources. For a non-pie chart, ChartDataSource
		/// must have series and PieChartDataSource must be non-null. For a pie chart,
		/// PieChartDataSource must have items. Otherwise unit and format stay as the coerce
		/// callback left them.
		/// </summary>
		private static void OnDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			CountersReportTemplate countersReportTemplate = (CountersReportTemplate) d;
			if (((countersReportTemplate.ChartDataSource?.Series.Any() == true
				|| countersReportTemplate.ChartType == ChartType.Pie) == false)
				|| countersReportTemplate.PieChartDataSource == null
				|| (countersReportTemplate.PieChartDataSource.Items.Any()
				|| countersReportTemplate.ChartType != ChartType.Pie) == false)
			{
				return;
			}
			d.SetCurrentValue(DateTimeMeasureUnitProperty, 
				GetDateTimeMeasureUnit(countersReportTemplate.VisualizationSectionDividers));
			countersReportTemplate.SetCurrentValue(ArgumentMemberDisplayFormatProperty, 
				GetDateTimeFormat(countersReportTemplate.VisualizationSectionDividers));
		}

		/// <summary>
		/// This is a coerce callback used for its side effects: it always returns the value
		/// unchanged, so the property stores what was assigned. An empty source sets the plain
		/// "{A}" label format and leaves the grid rows as they are.
		/// </summary>
		private static object OnDataSourceChanging(DependencyObject d, object value)
		{
			CountersReportTemplate template = (CountersReportTemplate) d;
			if (value is ChartsDataSource source)
			{
				if (source.Series.Any()==false)
				{
					template.SetCurrentValue(ArgumentMemberDisplayFormatProperty, "{A}");
				}
				else
				{
					template.SetCurrentValue(DateTimeMeasureUnitProperty,
						GetDateTimeMeasureUnit(template.VisualizationSectionDividers));
					template.SetCurrentValue(ArgumentMemberDisplayFormatProperty,
						GetDateTimeFormat(template.VisualizationSectionDividers));
					// A chart source rebuilds the grid only for non-pie charts. Assigning one
					// while ChartType is Pie updates only the unit and format.
					if (template.ChartType != ChartType.Pie)
					{
						template.GridDataSource.Clear();
						// Grouping by name keeps rows of series with the same name together, in
						// order of first appearance. For example, series A with two points, then B
						// with one, then A with one, gives the rows A, A, A, B.
						foreach (IGrouping<string, SeriesDataSource> seriesData in source.Series.GroupBy(x => x.SeriesName))
						{
							foreach (SeriesDataSource series in seriesData)
							{
								foreach (ChartItem item in series.Items)
								{
									template.GridDataSource.Add(new GridDataItem
                                        {
                                            ArgumentMember = item.ArgumentMember,
                                            ValueMember = item.ValueMember,
                                            Group = series.SeriesName
                                        });
								}
							}
						}
					}
				}
			}
			else if (value is SeriesDataSource dataSource)
			{
				if (dataSource.Items.Any()==false)
				{
					template.SetCurrentValue(ArgumentMemberDisplayFormatProperty, "{A}");
				}
				else
				{
					template.SetCurrentValue(DateTimeMeasureUnitProperty,
						GetDateTimeMeasureUnit(template.VisualizationSectionDividers));
					template.SetCurrentValue(ArgumentMemberDisplayFormatProperty,
						GetDateTimeFormat(template.VisualizationSectionDividers));
					// A pie source fills the grid only when ChartType is Pie. Its rows have no
					// Group, which is why ExportPdf hides that column for pie charts.
					if (template.ChartType == ChartType.Pie)
					{
						template.GridDataSource.Clear();
						foreach (ChartItem item in dataSource.Items)
						{
							template.GridDataSource.Add(new GridDataItem
                            {
                                ArgumentMember = item.ArgumentMember,
                                ValueMember = item.ValueMember
                            });
						}
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Names are joined with ", " in input order. For example, ["In", "Out"] gives "In, Out",
		/// and an empty sequence gives an empty string.
		/// </summary>
		private static string GetCountersNameFormatted(IEnumerable<string> usedCountersNames)
		{
			StringBuilder usedCounterNamesBuilder = new StringBuilder();
			foreach (string name in usedCountersNames)
			{
				if (usedCounterNamesBuilder.Length > 0)
				{
					usedCounterNamesBuilder.Append(", ");
				}
				usedCounterNamesBuilder.Append(name);
			}

			return usedCounterNamesBuilder.ToString();
		}
    }
}
