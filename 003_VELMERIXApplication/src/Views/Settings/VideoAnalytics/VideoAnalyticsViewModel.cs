using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using CentralServer;
using VELMERIX.Application.Domains;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Settings.ViewPortOverlays;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;
using VideoClient;

namespace VELMERIX.Application.Views.Settings.VideoAnalytics
{
	/// <summary> The <see cref="VideoAnalyticsViewModel"/> class. </summary>
	public class VideoAnalyticsViewModel : ViewModel, IChangeTracking
	{
		#region Private Fields

		private readonly LayoutAppearanceService _layoutAppearanceService;

		/// <summary>
		/// Null means some but not all classes use random colours, which shows as an indeterminate
		/// checkbox.
		/// </summary>
		private bool? _isRandomColorsSelectionState;

		/// <summary>
		/// Placeholder until LoadSettings replaces it with the stored value.
		/// </summary>
		private int _vcaDrawingOpacity = 30;

		/// <summary>
		/// Set during a bulk toggle so that the per-class events do not recompute the checkbox
		/// state once per class.
		/// </summary>
		private bool _updatingIsRandomColorSelectionState;
		#endregion

		#region Constructors

		/// <summary> Creates a new instance of <see cref="VideoAnalyticsViewModel"/>. </summary>
		public VideoAnalyticsViewModel()
		{
			// Resolved once and kept for both loading and applying.
			_layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();

			// setup title
			Title = Properties.Resources.STR_Settings_VideoAnalyticsViewModel_Title;

			// setup overlays
			Overlays.Overlays = new List<OverlayViewModel>
			{
				new OverlayViewModel(OverlayType.DrawZones, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaZones_Description),
				new OverlayViewModel(OverlayType.DrawCounters, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaCounters_Description),
				new OverlayViewModel(OverlayType.VcaObjects, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaObjects_Description),
				new OverlayViewModel(OverlayType.VcaNonAlarmedObjects, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaNonAlarmedObjects_Description),
				new OverlayViewModel(OverlayType.VcaSpeed, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaSpeed_Description),
				new OverlayViewModel(OverlayType.VcaHeight, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaHeight_Description),
				new OverlayViewModel(OverlayType.VcaArea, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaArea_Description),
				new OverlayViewModel(OverlayType.VcaClass, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaClass_Description),
				new OverlayViewModel(OverlayType.VcaIdentifier, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaIdentifier_Description),
				new OverlayViewModel(OverlayType.VcaValue, string.Empty, string.Empty, Properties.Resources.STR_OverlaysListViewModel_OverlayType_VcaValue_Description)
			};

			// setup colors
			ClassColors = new List<ObjectClassColor>(
				EnumHelper.GetValues<VideoAnalyticsObjectClass>()
					.Select(x => new ObjectClassColor(x))
					.OrderBy(x => x.Title, StringComparer.InvariantCulture));

			// ClassColors holds one entry per enum value, sorted by localized title using
			// invariant comparison. Handlers are attached before LoadSettings, so loading keeps
			// the checkbox state in step.
			foreach (var classColor in ClassColors) {
				classColor.IsRandomChanged += OnClassColorIsRandomChanged;
			}

			// setup commands
			ToggleIsRandomColorsSelectionStateCommand = new RelayCommand(OnToggleIsRandomColorsSelectionState);

			// load colors
			LoadSettings();
		}

		#endregion

		#region Public Methods

		/// <summary> Occurs when the user triggered an "update" action, e.g. the "OK" button click. </summary>
		public void AcceptChanges()
		{
			ApplySettings();
		}

		#endregion

		#region Private Methods

		/// <summary> Loads all settings into the UI. </summary>
		private void LoadSettings()
		{
			// setup overlays
			Overlays.Initialize();

			// setup settings

			var drawingSettings = _layoutAppearanceService.VcaDrawingSettings;
			// The stored opacity is a fraction and the UI uses percent, so 0.3 becomes 30. Only
			// whole percents survive a round trip: 0.304 is saved back as 0.3.
			VcaDrawingOpacity = (int)Math.Round(drawingSettings.Opacity * 100);

			// setup colors
			foreach (var classColor in ClassColors) {
				// A class missing from the stored map counts as random. IsRandom is set first
				// because the colour choice on the next line reads it.
				classColor.IsRandom = !drawingSettings.ClassColors.TryGetValue(classColor.ObjectClass, out var color);
				classColor.Color = classColor.IsRandom ? classColor.DefaultColor : color;
			}

			// Still needed after the loop. Classes that stay random raise no event, so if all
			// classes are random, no handler has run.
			UpdateIsRandomColorsSelectionState();
		}
		private void ApplySettings()
		{
			// store overlays
			Overlays.Apply();

			// store settings
			var drawingSettings = new VcaDrawingSettings {
				Opacity = VcaDrawingOpacity / 100.0
			};

			// store class colors
			drawingSettings.ClassColors.AddRange(ClassColors.Where(x => !x.IsRandom)
				.ToDictionary(x => x.ObjectClass, x => x.Color));

			// A new settings object replaces the old one rather than editing it.
			_layoutAppearanceService.VcaDrawingSettings = drawingSettings;
		}

		private void UpdateIsRandomColorsSelectionState() {
			var totalRandom = ClassColors.Count(x => x.IsRandom);
			// With 5 classes, 0 random gives false, 5 gives true and 3 gives null. With no classes
			// at all the result is false.
			IsRandomColorsSelectionState = totalRandom == 0 ? false : totalRandom == ClassColors.Count ? true : default(bool?);
		}

		private void OnClassColorIsRandomChanged(object sender, System.EventArgs e)
		{
			if (_updatingIsRandomColorSelectionState) {
				return;
			}

			UpdateIsRandomColorsSelectionState();
		}

		private void OnToggleIsRandomColorsSelectionState(object args) {
			// The command parameter must be a boxed bool; anything else throws here.
			var value = (bool)args;
			_updatingIsRandomColorSelectionState = true;
			try {
				foreach (var x in ClassColors) {
					x.IsRandom = value;
				}
			}
			finally {
				// The finally block resets the flag even if a handler throws, so later single
				// changes still update the checkbox.
				_updatingIsRandomColorSelectionState = false;
			}

			UpdateIsRandomColorsSelectionState();
		}

		#endregion

		#region Public Properties

		/// <summary> Gets the overlays to show on the video analytics layout. </summary>
		public OverlaysListViewModel Overlays { get; } = new OverlaysListViewModel();

		/// <summary> Gets or sets the drawing opacity in percent. </summary>
		public int VcaDrawingOpacity
		{
			get => _vcaDrawingOpacity;
			set
			{
				// Clamped to 0..100, so 150 becomes 100 and -5 becomes 0.
				value = Math.Min(Math.Max(0, value), 100);
				SetProperty(ref _vcaDrawingOpacity, value);
			}
		}

		/// <summary> Gets the class colors to use within VCA. </summary>
		public List<ObjectClassColor> ClassColors { get; }

		/// <summary> Gets the state for the "all" object checkbox. </summary>
		public bool? IsRandomColorsSelectionState {
			get => _isRandomColorsSelectionState;
			private set {
				SetProperty(ref _isRandomColorsSelectionState, value);
			}
		}

		/// <summary> Gets the command to toggle the random state of colors. </summary>
		public ICommand ToggleIsRandomColorsSelectionStateCommand { get; }

		/// <summary> Gets a value indicating whether one ore more items are changed. </summary>
		public bool IsChanged { get; }

		#endregion
	}
}
