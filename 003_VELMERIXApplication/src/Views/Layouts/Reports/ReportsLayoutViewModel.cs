/*
 * Drives the reports screen. It holds the filters, keeps the section choices valid for them and
 * builds the report. Changing the dates, day times or report type recomputes which section items
 * are enabled and moves the selection off a disabled one. Generating snapshots the filters, sends
 * a CounterSeriesProvider request and shows progress. Report then holds a ReportViewModel or
 * NoDataViewModel, or null after Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin;
using Quanelin.Localization;
using static Quanelin.VcaCounters;
using ManagedReports.Charts;
using ManagedReports.Counters;
using Microsoft.TeamFoundation.MVVM;
using Ralsavel.Diagnostics;

using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;

using GroupingMode = ManagedReports.Counters.GroupingMode;

namespace VELMERIX.Application.Views.Layouts.Reports
{
	public class ReportsLayoutViewModel : ViewModel, IDisposable
	{
		#region SectionItem class

		/// <summary>
		/// One section choice, pairing a grouping mode with a measure unit; IsEnabled starts true
		/// and only the availability check turns it off.
		/// </summary>
		public class SectionItem : NotifyPropertyChanged
		{
			#region Private fields

			private bool _isEnabled = true;
			#endregion

			#region Constructor

			public SectionItem(GroupingMode groupingMode, MeasureUnit measureUnit = MeasureUnit.Hour)
			{
				// A Section-mode item is titled after its grouping mode, every other item after
				// its unit.
				Title = groupingMode == GroupingMode.Section ? groupingMode.GetDisplayName() : measureUnit.GetDisplayName();
				GroupingMode = groupingMode;
				MeasureUnit = measureUnit;
			}

			public SectionItem(MeasureUnit measureUnit)
				: this(GroupingMode.None, measureUnit)
			{
			}
			#endregion

			#region Public properties

			public string Title { get; set; }

			public GroupingMode GroupingMode { get; set; }

			public MeasureUnit MeasureUnit { get; set; }

			public bool IsEnabled
			{
				get { return _isEnabled; }
				set
				{
					SetProperty(ref _isEnabled, value,
						"IsEnabled");
				}
			}
			#endregion

			#region Public methods

			public override string ToString()
			{
				return Title;
			}
			#endregion
		}
		#endregion

		#region DayOfWeekItem class

		/// <summary>
		/// One week day's check box: checking it adds the day to the selected days, unchecking takes
		/// it from them, and it follows them when they are reset.
		/// </summary>
		public class DayOfWeekItem : NotifyPropertyChanged
		{
			private readonly BindingCollection<DayOfWeek> _selectedDaysOfWeek;

			public DayOfWeekItem(DayOfWeek dayOfWeek, BindingCollection<DayOfWeek> selectedDaysOfWeek)
			{
				DayOfWeek = dayOfWeek;
				_selectedDaysOfWeek = selectedDaysOfWeek;
				// Any change to the shared collection, a full Reset included, raises IsSelected on
				// every day item so each check box rereads its state.
				_selectedDaysOfWeek.CollectionChanged += (sender, e) => RaisePropertyChanged("IsSelected");
			}

			public DayOfWeek DayOfWeek { get; private set; }

			public bool IsSelected
			{
				get { return _selectedDaysOfWeek.Contains(DayOfWeek); }
				set
				{
					if (value)
						_selectedDaysOfWeek.Add(DayOfWeek);
					else
						_selectedDaysOfWeek.Remove(DayOfWeek);
				}
			}
		}
		#endregion

		#region StatusViewModels

		/// <summary>
		/// Shown from construction until the first report request.
		/// </summary>
		public class WelcomeViewModel : ViewModel
		{
		}

		public class NoDataViewModel : ViewModel
		{
		}

		public class ProgressViewModel : ViewModel
		{
			#region Private fields

			private double _progress;
			#endregion

			#region Constructor

			public ProgressViewModel(CounterSeriesProvider provider)
			{
				// The weak subscription lets this view model be collected while the provider still
				// lives.
				System.Windows.WeakEventManager<CounterSeriesProvider, CounterSeriesProviderProgressEventArgs>
					.AddHandler(provider, "ProgressChanged", OnProviderProgressChanged);
			}
			#endregion

			#region Public properties

			public double Progress
			{
				get { return _progress; }
				set
				{
					SetProperty(ref _progress, value,
						"Progress");
				}
			}
			#endregion

			#region Private methods

			private void OnProviderProgressChanged(object sender, CounterSeriesProviderProgressEventArgs e)
			{
				Progress = e.Progress;
			}
			#endregion
		}
		#endregion

		#region Private fields

		private DateTime _from;
		private DateTime _till;
		private TimeSpan _dayTimeTill;
		private TimeSpan _dayTimeFrom;
		private ReportType _reportType;
		private ValueMeaning _selectedValueMeaning;
		private bool _sum;
		private bool _sumAvailable;
		private BindingCollection<SectionItem> _sectionItems;
		private SectionItem _selectedSectionItem;

		private bool _isGenerating;
		private object _report;
		private CounterSeriesProvider _provider;

		private ReportConfiguration _reportConfiguration;
		private DateTime _reportStartDate;
		private DateTime _reportEndDate;
		#endregion

		#region Static and readonly fields

		/// <summary>
		/// Most sections a report of each type may be split into; a section item that would give
		/// more is disabled.
		/// </summary>
		private static readonly Dictionary<ReportType, int> MaximumSections = new Dictionary<ReportType, int>
		{
			{ ReportType.Etl, 1500 },
			{ ReportType.Vca, 48 },
			{ ReportType.MotionUsage, 180 }
		};

		/// <summary>
		/// Etl and Vca share one collection instance, so enabled state and selection carry over
		/// between them.
		/// </summary>
		private readonly Dictionary<ReportType, BindingCollection<SectionItem>> _sectionItemsDictionary = new Dictionary<ReportType, BindingCollection<SectionItem>>();
		#endregion

		#region Constructor

		public ReportsLayoutViewModel()
		{
			CountersSelection = new CountersSelectionViewModel();
			_till = DateTime.UtcNow.Date;
			_from = _till;

			// Runs before any section items exist, so resetting the filters must not reach
			// UpdateSectionItemsAvailability, which walks _sectionItems.
			ResetFilters();
			// Built after ResetFilters, so it has one item per DayOfWeek value in enum order from
			// Sunday.
			DaysOfWeek = SelectedDaysOfWeek.Select(day => new DayOfWeekItem(day, SelectedDaysOfWeek)).ToList();

			ResetFiltersCommand = new RelayCommand(ResetFilters);

			// Set through the field so UpdateSectionItems does not run before the dictionary below
			// is filled.
			_reportType = ReportType.Etl;

			ValueMeanings = new List<ValueMeaning>((ValueMeaning[])Enum.GetValues(typeof(ValueMeaning)));
			_selectedValueMeaning = ValueMeanings.First();

			_sectionItemsDictionary[ReportType.Etl] = new BindingCollection<SectionItem>
			{
				new SectionItem(MeasureUnit.Hour),
				new SectionItem(MeasureUnit.Day),
				new SectionItem(MeasureUnit.Week),
				new SectionItem(MeasureUnit.Month),
				new SectionItem(MeasureUnit.Quarter)
			};

			_sectionItemsDictionary[ReportType.Vca] = _sectionItemsDictionary[ReportType.Etl];

			// The Section item covers the whole range and is never disabled, so this list always
			// keeps an enabled item.
			_sectionItemsDictionary[ReportType.MotionUsage] = new BindingCollection<SectionItem>
			{
				new SectionItem(GroupingMode.Section, MeasureUnit.Hour),
				new SectionItem(GroupingMode.TimeSpan, MeasureUnit.Day),
				new SectionItem(GroupingMode.TimeSpan, MeasureUnit.Week),
				new SectionItem(GroupingMode.TimeSpan, MeasureUnit.Month),
				new SectionItem(GroupingMode.TimeSpan, MeasureUnit.Quarter)
			};

			UpdateSumAvailability();
			UpdateSectionItems();

			GenerateReportCommand = new RelayCommand(OnGenerateReport, CanGenerateReport);
			CancelReportGenerationCommand = new RelayCommand(OnCancelReportGeneration);

			ExportReportCommand = new WindowRelayCommand(OnExportReport, CanExportReport);

			Report = new WelcomeViewModel();
		}
		#endregion

		#region Public properties

		public CountersSelectionViewModel CountersSelection { get; private set; }

		public DateTime From
		{
			get { return _from; }
			set
			{
				if (!SetProperty(ref _from, value,
					"From"))
					return;

				UpdateSectionItemsAvailability();
			}
		}

		public DateTime Till
		{
			get { return _till; }
			set
			{
				if (!SetProperty(ref _till, value,
					"Till"))
					return;

				UpdateSectionItemsAvailability();
			}
		}

		public BindingCollection<DayOfWeek> SelectedDaysOfWeek { get; private set; }

		public List<DayOfWeekItem> DaysOfWeek { get; private set; }

		public TimeSpan DayTimeFrom
		{
			get { return _dayTimeFrom; }
			set
			{
				if (!SetProperty(ref _dayTimeFrom, value,
					"DayTimeFrom"))
					return;

				UpdateSectionItemsAvailability();
			}
		}

		public TimeSpan DayTimeTill
		{
			get { return _dayTimeTill; }
			set
			{
				if (!SetProperty(ref _dayTimeTill, value,
					"DayTimeTill"))
					return;

				UpdateSectionItemsAvailability();
			}
		}

		public System.Windows.Input.ICommand ResetFiltersCommand { get; private set; }

		/// <summary>
		/// Both bounds zero means no daily filter; otherwise the pair becomes
		/// ReportConfiguration.TimeInterval.
		/// </summary>
		public bool UseDayTime
		{
			get { return DayTimeFrom != TimeSpan.Zero || DayTimeTill != TimeSpan.Zero; }
		}

		public ReportType ReportType
		{
			get { return _reportType; }
			set
			{
				if (!SetProperty(ref _reportType, value,
					"ReportType"))
					return;

				UpdateSumAvailability();
				UpdateSectionItems();
			}
		}

		public List<ValueMeaning> ValueMeanings { get; private set; }

		public ValueMeaning SelectedValueMeaning
		{
			get { return _selectedValueMeaning; }
			set
			{
				SetProperty(ref _selectedValueMeaning, value,
					"SelectedValueMeaning");
			}
		}

		public bool Sum
		{
			get { return _sum; }
			set
			{
				SetProperty(ref _sum, value,
					"Sum");
			}
		}

		public bool SumAvailable
		{
			get { return _sumAvailable; }
			set
			{
				SetProperty(ref _sumAvailable, value,
					"SumAvailable");
			}
		}

		public BindingCollection<SectionItem> SectionItems 
		{
			get { return _sectionItems; } 
			set 
			{
				SetProperty(ref _sectionItems, value,
					"SectionItems");
			}
		}
		public SectionItem SelectedSectionItem
		{
			get { return _selectedSectionItem; }
			set
			{
				SetProperty(ref _selectedSectionItem, value,
					"SelectedSectionItem");
			}
		}

		public System.Windows.Input.ICommand GenerateReportCommand { get; private set; }

		public System.Windows.Input.ICommand CancelReportGenerationCommand { get; private set; }

		public bool IsGenerating
		{
			get { return _isGenerating; }
			set
			{
				SetProperty(ref _isGenerating, value,
					"IsGenerating");
			}
		}

		public object Report
		{
			get { return _report; }
			set
			{
				if (!SetProperty(ref _report, value,
					"Report"))
					return;

				// Commands are requeried because export is possible only while Report is a
				// ReportViewModel.
				System.Windows.Input.CommandManager.InvalidateRequerySuggested();
			}
		}

		public IWindowCommand ExportReportCommand { get; private set; }
		#endregion

		#region Public methods

		public void Dispose()
		{
			Clear();
		}
		#endregion

		#region Private methods

		private void UpdateSumAvailability()
		{
			SumAvailable = ReportType != ReportType.MotionUsage;
		}

		private void UpdateSectionItems()
		{
			SectionItems = _sectionItemsDictionary[ReportType];

			// Keeps the choice when the new list has an item with the same mode and unit. Etl Day
			// (None, Day) has no match among MotionUsage's Section and TimeSpan items, so the
			// first item is taken.
			if (SelectedSectionItem != null)
			{
				SelectedSectionItem = SectionItems
					.FirstOrDefault(item => item.GroupingMode == SelectedSectionItem.GroupingMode && 
						item.MeasureUnit == SelectedSectionItem.MeasureUnit);
			}

			if (SelectedSectionItem == null)
				SelectedSectionItem = SectionItems.First();

			UpdateSectionItemsAvailability();
		}

		/// <summary>
		/// True when the dates fall in different months or span one whole month: 1–31 March gives
		/// true, 2–31 March false, 31 March–1 April true. It throws if from is after till.
		/// </summary>
		private bool IsLongerThanMonth(DateTime from, DateTime till)
		{
			if (from > till)
				throw new ArgumentException();

			if (from.Year != till.Year || from.Month != till.Month)
				return true;

			if (from.Day == 1)
				return till.Day == DateTime.DaysInMonth(till.Year, till.Month);

			return false;
		}

		private void UpdateSectionItemsAvailability()
		{
			var maximumSections = MaximumSections[_reportType];
			var minimumTime = _from.Min(_till);
			var maximumTime = _from.Max(_till);
			var dayLength = IntervalHelper.GetDayLength(DayTimeFrom, DayTimeTill);
			Trace.Assert(dayLength > TimeSpan.Zero && dayLength <= TimeSpan.FromDays(1));
			// Both dates count as whole days, so From equal to Till gives one day.
			var reportLength = maximumTime - minimumTime + TimeSpan.FromDays(1);
			// Only the daily window counts: ten days with an eight-hour window give 10 × 8/24 ≈
			// 3.33 days, or 80 hours.
			var totalLength = TimeSpan.FromDays(reportLength.TotalDays * dayLength.TotalDays);

			foreach (var item in _sectionItems)
			{
				if (item.GroupingMode == GroupingMode.Section)
					continue;

				if (item.MeasureUnit == MeasureUnit.Quarter)
				{
					// Quarter is gated only by the month check, not by length or section count.
					item.IsEnabled = IsLongerThanMonth(minimumTime, maximumTime);
				}
				else
				{
					// The unit must fit once in the range, and the windowed time split into it
					// must not exceed the limit. For the Vca limit of 48, the 80 hours above
					// disable a one-hour unit (80 sections) but not a one-day unit (about 3.33).
					item.IsEnabled = reportLength.TotalDays >= item.MeasureUnit.GetLength().TotalDays && 
						totalLength.TotalDays / item.MeasureUnit.GetLength().TotalDays <= maximumSections;
				}
			}

			// If no item is enabled, First throws.
			if (!SelectedSectionItem.IsEnabled)
				SelectedSectionItem = _sectionItems.First(x => x.IsEnabled);
		}

		private bool CanGenerateReport(object parameters)
		{
			// Needs at least one checked counter and one checked week day.
			return CountersSelection.GetSelectedCounters().Count > 0 && SelectedDaysOfWeek.Count > 0;
		}

		private void OnGenerateReport(object parameters)
		{
			// Any running request is dropped first; with no counters selected it stops here and
			// Report stays null.
			Clear();

			var selectedCounters = CountersSelection.GetSelectedCounters();

			if (selectedCounters.Count == 0)
				return;

			this.CorrectInterval(x => x.From, x => x.Till, false);

			// These filters and the dates below are captured now, so edits made while waiting do
			// not change the report that is built.
			_reportConfiguration = new ReportConfiguration
			{
				ReportType = ReportType,
				ValueMeaning = SelectedValueMeaning,
				Sum = Sum,
				GroupingMode = SelectedSectionItem.GroupingMode,
				MeasureUnit = SelectedSectionItem.MeasureUnit,
				Days = new HashSet<DayOfWeek>(SelectedDaysOfWeek),
				TimeInterval = UseDayTime
					? new Tuple<TimeSpan, TimeSpan>(DayTimeFrom, DayTimeTill)
					: null
			};

			_reportStartDate = From;
			_reportEndDate = Till;
			
			var request = new VcaReportRequest
			{
				From = From,
				To = Till,
				FirstDayOfWeek = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek,
				Interval = _reportConfiguration.MeasureUnit.GetReportGroupingInterval(),
				WeekDays = new HashSet<DayOfWeek>(_reportConfiguration.Days),
				FromTime = DayTimeFrom,
				ToTime = DayTimeTill
			};

			// A MotionUsage report grouped by Section asks for one interval over the whole range
			// instead of Hour.
			if (ReportType == ReportType.MotionUsage && SelectedSectionItem.GroupingMode == GroupingMode.Section)
				request.Interval = ReportGroupingInterval.All;

			// Counters are grouped by their server's domain, each group carrying the VcaCounter
			// values.
			_provider = new CounterSeriesProvider(selectedCounters.GroupBy(counter => counter.Server.Domain, counter => counter.VcaCounter), request);

			_provider.CounterSeriesReceived += OnCounterSeriesReceived;
			Report = new ProgressViewModel(_provider);
			IsGenerating = true;
			_provider.Send();
		}

		private void OnCancelReportGeneration()
		{
			Clear();
		}

		private void Clear()
		{
			if (_provider != null)
			{
				// Detached before Dispose so a cancelled or replaced request cannot set Report
				// later.
				_provider.CounterSeriesReceived -= OnCounterSeriesReceived;
				_provider.Dispose();
				_provider = null;
			}

			Report = null;
			IsGenerating = false;
		}

		private void ResetFilters()
		{
			if (SelectedDaysOfWeek == null)
				SelectedDaysOfWeek = new BindingCollection<DayOfWeek>();

			SelectedDaysOfWeek.Reset((DayOfWeek[])Enum.GetValues(typeof(DayOfWeek)));
			DayTimeFrom = TimeSpan.Zero;
			DayTimeTill = TimeSpan.Zero;
		}

		private bool CanExportReport(object sender, object parameters)
		{
			return Report is ReportViewModel;
		}

		private void OnExportReport(object sender, object parameters)
		{
			// The cast relies on CanExportReport having accepted only a ReportViewModel.
			var viewModel = new ExportReportDialogViewModel((ReportViewModel)Report);
			var dialog = new Dialog(sender, new ExportReportDialogView(), viewModel);
			dialog.ShowDialog();
		}

		private void OnCounterSeriesReceived(object sender, CounterSeriesReceivedEventArgs e)
		{
			IsGenerating = false;
			// All is true for an empty result too, which also shows NoDataViewModel.
			var isCountersEmpty = e.Counters.All(counter => counter.Values.Count <= 0 && counter.Tag == null);

			if (isCountersEmpty)
			{
				Report = new NoDataViewModel();
				return;
			}

			Report = new ReportViewModel(e.Counters, _reportConfiguration, _reportStartDate, _reportEndDate);
		}
		#endregion
	}
}
