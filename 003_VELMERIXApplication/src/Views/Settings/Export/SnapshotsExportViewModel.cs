/*
 * Edits snapshot export options on a private SnapshotExportSettings instance built from the one
 * passed in. Setters change only that instance until AcceptChanges hands a new instance built from
 * it to the apply callback. Most properties read and write fields of that instance directly
 * through SetProperty, while the subtitle mode and output format are picked from lists and mapped
 * back to settings fields. In the portable player the PDF format is removed, and a PDF output type
 * falls back to JPEG. The file name mask is validated on each edit and can be extended with
 * placeholders from a menu.
 */
using Quanelin.Export;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace VELMERIX.Application.Views.Settings.Export
{
    /// <summary>
    /// Snapshot export options view model.
    /// </summary>
    public class SnapshotsExportViewModel : ViewModel, IChangeTracking
    {
        #region Private Fields

        private static readonly string WindowTitle = Resources.STR_SnapshotsExportViewModel_WindowTitle;

        private readonly SnapshotExportSettings _settings;
        /// <summary>
        /// Called by AcceptChanges with a new settings instance built from _settings.
        /// </summary>
        private readonly Action<SnapshotExportSettings> _applyAction;
        private bool _invalidFileNameMask;
        private ViewModel _selectedSubtitlesMode;
        private EnumItem _selectedSnapshotFormat;

        #endregion

        public SnapshotsExportViewModel(SnapshotExportSettings settings, Action<SnapshotExportSettings> applyAction)
        {
            Title = WindowTitle;

            // Each part pairs a displayed title with the placeholder text that
            // InsertMaskItemCommand appends to the mask.
            SnapshotMaskMenuItems = new List<IMaskedItem>()
            {
                new MaskedItemPart(Resources.STR_StreamTitle, "$(StreamTitle)", "StreamTitle"),
                new MaskedItemSeparator(),
                new MaskedItemPart(Resources.STR_Year, "$(Year)", "Year"),
                new MaskedItemPart(Resources.STR_Month, "$(Month)", "Month"),
                new MaskedItemPart(Resources.STR_Day, "$(Day)", "Day"),
                new MaskedItemPart(Resources.STR_Hour, "$(Hour)", "Hour"),
                new MaskedItemPart(Resources.STR_Minute, "$(Minute)", "Minute"),
                new MaskedItemPart(Resources.STR_Second, "$(Second)", "Second"),
                new MaskedItemPart(Resources.STR_Millisecond, "$(Millisecond)", "Millisecond"),
            };

            _settings = new SnapshotExportSettings(settings);
            _applyAction = applyAction;

            // Validity is computed up front, so a stored mask that is already invalid shows as
            // such before any edit.
            IsValidFileNameMask = StringExtensions.IsValidFileName(_settings.FileNameMask, false);
            SubtitlesModes = new BindingCollection<ViewModel>
            {
                new ViewModel {Title = Resources.STR_Enabled, Tag = true},
                new ViewModel {Title = Resources.STR_Disabled, Tag = false}
            };

            // The two modes carry true and false in Tag, so exactly one matches the stored flag.
            SelectedSubtitlesMode = SubtitlesModes.First(mode => (bool)mode.Tag == _settings.IsSubtitlesEnabled);
            SnapshotFormats = EnumToCollection.CreateCollection(typeof(SnapshotExportFormat));

            // PDF is removed before the format is selected; otherwise a stored PDF output type
            // would look for an item no longer in the list, and First would throw.
            if (CurrentDomain.IsPortablePlayer)
            {
	            var eItem = GetSnapshotFormatEnumItem(ExportOutputType.Pdf);
	            SnapshotFormats.Remove(eItem);

	            if (_settings.OutputType == ExportOutputType.Pdf)
		            _settings.OutputType = ExportOutputType.Jpeg;
            }

            // Setting through the property also writes the output type back and raises
            // IsPngSnapshotFormat.
            SelectedSnapshotFormat = GetSnapshotFormatEnumItem(_settings.OutputType);

            EditSubtitlesPropertiesCommand = new WindowRelayCommand(OnEditSubtitlesProperties, CanEditSubtitlesProperties);
            // A picked menu item's placeholder goes to the end of the mask.
            InsertMaskItemCommand = new Microsoft.TeamFoundation.MVVM.RelayCommand(item => SnapshotMask += ((MaskedItemPart)item).Mask);
        }

        public List<IMaskedItem> SnapshotMaskMenuItems { get; private set; }

        public System.Windows.Input.ICommand InsertMaskItemCommand { get; private set; }

        public string SnapshotMask
        {
            get => _settings.FileNameMask;
            set
            {
                // Validity is recomputed before the value is stored, and the mask is kept even
                // when it is invalid.
                IsValidFileNameMask = StringExtensions.IsValidFileName(value, false);
                SetProperty(ref _settings.FileNameMask, value);
            }
        }

        public bool IsValidFileNameMask
        {
            get => _invalidFileNameMask;
            set => SetProperty(ref _invalidFileNameMask, value);
        }

        public int JpegQuality
        {
            get => _settings.JpegQuality;
            set
            {
                // Clamped to the range 1 to 100; for example, 0 becomes 1 and 150 becomes 100.
                value = Math.Min(Math.Max(1, value), 100);
                SetProperty(ref _settings.JpegQuality, value);
            }
        }

        public bool IsExternalDataEnabled
        {
            get => _settings.IsExternalDataEnabled;
            set => SetProperty(ref _settings.IsExternalDataEnabled, value);
        }

        public bool IsVcaEnabled
        {
            get => _settings.IsVcaEnabled;
            set => SetProperty(ref _settings.IsVcaEnabled, value);
        }

        public bool AlwaysUseSettings
        {
            get => _settings.AlwaysUseSettings;
            set => SetProperty(ref _settings.AlwaysUseSettings, value);
        }

        public BindingCollection<ViewModel> SubtitlesModes { get; private set; }

        public ViewModel SelectedSubtitlesMode
        {
            get => _selectedSubtitlesMode;
            set
            {
                if (!SetProperty(ref _selectedSubtitlesMode, value))
                    return;

                // Only an actual change of selection updates the flag, which
                // CanEditSubtitlesProperties reads.
                _settings.IsSubtitlesEnabled = (bool)_selectedSubtitlesMode.Tag;
            }
        }

        public IWindowCommand EditSubtitlesPropertiesCommand { get; private set; }

        public BindingCollection<EnumItem> SnapshotFormats { get; set; }

        public EnumItem SelectedSnapshotFormat
        {
	        get => _selectedSnapshotFormat;
	        set
	        {
				if(SetProperty(ref _selectedSnapshotFormat, value))
				{
					_settings.OutputType = GetSnapshotFormatEnumItemExportOutputType(_selectedSnapshotFormat);
					// IsPngSnapshotFormat is derived from the selection, so its change is raised
					// here.
					RaisePropertyChanged(() => IsPngSnapshotFormat);
                }
			}
		}

        public bool IsPngSnapshotFormat
        {
	        get => (SnapshotExportFormat)_selectedSnapshotFormat.Value == SnapshotExportFormat.Png;
        }

        #region IChangeTracking

        public void AcceptChanges()
        {
            // A fresh instance is passed, so later edits in this view model don't change what the
            // callback received.
            _applyAction(new SnapshotExportSettings(_settings));
        }

        /// <summary>
        /// Always false; AcceptChanges applies the settings regardless.
        /// </summary>
        public bool IsChanged => false;

        #endregion

        #region Private Methods

        #region Commands

        private bool CanEditSubtitlesProperties(object sender, object parameter)
        {
            // The subtitles properties command is enabled only while subtitles are turned on.
            return _settings.IsSubtitlesEnabled;
        }

        private void OnEditSubtitlesProperties(object sender, object parameter)
        {
            // The callback replaces SubtitlesSettings on the working instance with whatever the
            // properties view model passes back.
            var viewModel = new SubtitlesPropertiesViewModel(_settings.SubtitlesSettings, accepted => _settings.SubtitlesSettings = accepted);
            new Dialog(sender, new SubtitlesPropertiesView(), viewModel).ShowDialog();
        }

        private EnumItem GetSnapshotFormatEnumItem(ExportOutputType exportType)
        {
	        // Maps the output type to its list item, with any type other than PDF or PNG falling
	        // back to JPEG; First throws if that item isn't in SnapshotFormats.
	        switch(exportType)
	        {
		        case ExportOutputType.Pdf:
			        return SnapshotFormats.First(f => (SnapshotExportFormat)f.Value == SnapshotExportFormat.Pdf);
				case ExportOutputType.Png:
					return SnapshotFormats.First(f => (SnapshotExportFormat)f.Value == SnapshotExportFormat.Png);
				case ExportOutputType.Jpeg:
				default:
					return SnapshotFormats.First(f => (SnapshotExportFormat)f.Value == SnapshotExportFormat.Jpeg);
			}
		}

		private ExportOutputType GetSnapshotFormatEnumItemExportOutputType(EnumItem item)
		{
			var snapshotFormat = (SnapshotExportFormat)item.Value;

			// Inverse of GetSnapshotFormatEnumItem for PDF, PNG and JPEG; any other format value
			// becomes JPEG.
			switch(snapshotFormat)
			{
				case SnapshotExportFormat.Pdf:
					return ExportOutputType.Pdf;
				case SnapshotExportFormat.Png:
					return ExportOutputType.Png;
				case SnapshotExportFormat.Jpeg:
				default:
					return ExportOutputType.Jpeg;
			}
		}

        #endregion

        #endregion
    }
}
