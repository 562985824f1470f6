/*
 * Backs a dialog that edits subtitle export settings: the text mask, the on-screen position, three
 * colors and the font. The constructor builds a working settings object from the one it is given
 * and fills the bindable properties from it. Text mask and font edits are written into that
 * working object as they happen. Position and colors stay in view-model fields until Apply copies
 * them in. Apply then hands a new settings object to the callback and closes the dialog with a
 * positive result.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using VELMERIX.Common;
using VELMERIX.Application.Services.Libraries;
using VELMERIXResources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Settings.Export
{
    public class SubtitlesPropertiesViewModel : DialogViewModel
    {
        private static readonly string WindowTitle = VELMERIXResources.STR_SubtitlesPropertiesViewModel_Title;
        /// <summary>
        /// Working settings: TextMask and the font fields change here at once, and Position and the
        /// three colors are written only by OnApplyCommand.
        /// </summary>
        private readonly SubtitlesExportSettings _settings;
        /// <summary>
        /// Receives a fresh settings object built from _settings each time Apply runs.
        /// </summary>
        private readonly Action<SubtitlesExportSettings> _applyAction;

        private bool _isValidTextFormat;
        private Common.EnumItem _selectedPosition;
        private System.Windows.Media.Color _backgroundColor;
        private System.Windows.Media.Color _foregroundColor;
        private System.Windows.Media.Color _shadowColor;
        private string _fontFormattedName;

        public SubtitlesPropertiesViewModel(SubtitlesExportSettings settings, Action<SubtitlesExportSettings> applyAction)
        {
            Title = WindowTitle;

            IsPositionChangeAllowed = true;
            IsColorsChangeAllowed = true;
            IsFontChangeAllowed = true;

            // Edits go to this new instance, not to the object the caller passed in.
            _settings = new SubtitlesExportSettings(settings);
            _applyAction = applyAction;

            TextMaskItems = new List<IMaskedItem>
            {
                new MaskedItemPart(VELMERIXResources.STR_StreamTitle,          "$(StreamTitle)",       ""),
                new MaskedItemSeparator(),
                new MaskedItemPart(VELMERIXResources.STR_DateTime,             "$(DateTime)",          ""),
                new MaskedItemPart(VELMERIXResources.STR_ServerDateTime,       "$(ServerDateTime)",    ""),
                new MaskedItemPart(VELMERIXResources.STR_ClientDateTime,       "$(ClientDateTime)",    ""),
            };

            // Appends the chosen part's mask token to the end of the text, so "Cam " plus the
            // date-time part becomes "Cam $(DateTime)".
            InsertMaskItemCommand = new Microsoft.TeamFoundation.MVVM.RelayCommand(item => TextMask += ((MaskedItemPart)item).Mask);
            GetFontCommand = new Microsoft.TeamFoundation.MVVM.RelayCommand(OnGetFontCommand);
            ApplyCommand = new Microsoft.TeamFoundation.MVVM.RelayCommand(OnApplyCommand);

            Positions = Common.EnumToCollection.CreateCollection(typeof(Quanelin.Export.ExportSubtitlesPosition));
            // The TextMask setter is not used here, so the initial validity is computed directly
            // from the loaded mask.
            IsValidTextFormat = !string.IsNullOrWhiteSpace(_settings.TextMask);
            // Stays null when no enum item matches the stored position.
            SelectedPosition = Positions.FirstOrDefault(x => (Quanelin.Export.ExportSubtitlesPosition)x.Value == _settings.Position);
            BackgroundColor = _settings.FontBackgroundColor;
            ForegroundColor = _settings.FontForegroundColor;
            ShadowColor = _settings.FontShadowColor;
            UpdateFormattedFontName();
        }

        #region Commands

        public System.Windows.Input.ICommand InsertMaskItemCommand { get; private set; }

        public System.Windows.Input.ICommand GetFontCommand { get; private set; }

        public System.Windows.Input.ICommand ApplyCommand { get; private set; }

        #endregion

        #region Общие

        public List<IMaskedItem> TextMaskItems { get; set; }

        public string TextMask
        {
            get => _settings.TextMask;
            // Whitespace-only or empty text counts as invalid, and validity is updated before the
            // new text is stored through a reference to the settings field.
            set
            {
                IsValidTextFormat = !string.IsNullOrWhiteSpace(value);
                SetProperty(ref _settings.TextMask, value);
            }
        }

        public bool IsValidTextFormat
        {
            get => _isValidTextFormat;
            set => SetProperty(ref _isValidTextFormat, value);
        }

        #endregion

        #region Позиция

        public BindingCollection<Common.EnumItem> Positions { get; set; }

        public bool IsPositionChangeAllowed { get; set; }

        public Common.EnumItem SelectedPosition
        {
            get => _selectedPosition;
            set => SetProperty(ref _selectedPosition, value);
        }

        #endregion

        #region Цвета

        public bool IsColorsChangeAllowed { get; set; }

        public System.Windows.Media.Color BackgroundColor
        {
            get => _backgroundColor;
            set => SetProperty(ref _backgroundColor, value);
        }

        public System.Windows.Media.Color ForegroundColor
        {
            get => _foregroundColor;
            set => SetProperty(ref _foregroundColor, value);
        }

        public System.Windows.Media.Color ShadowColor
        {
            get => _shadowColor;
            set => SetProperty(ref _shadowColor, value);
        }

        #endregion

        #region Шрифт

        public string FontFormattedName
        {
            get => _fontFormattedName;
            set => SetProperty(ref _fontFormattedName, value);
        }

        public bool IsFontChangeAllowed { get; set; }

        /// <summary>
        /// Seeds the system font dialog with the current name, size and style. Cancel leaves every
        /// setting unchanged. OK writes the name, GDI charset, size and style back and refreshes
        /// the displayed label.
        /// </summary>
        private void OnGetFontCommand(object obj)
        {
            // A FontName that is not an installed family opens the dialog on the sans-serif family.
            using (var fontFamily = CreateFontFamily(_settings.FontName))
            using (var font = new Font(fontFamily, _settings.FontSize, _settings.FontStyle))
            using (var fontDialog = new System.Windows.Forms.FontDialog())
            {
                fontDialog.Font = font;
                if (fontDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                var resultFont = fontDialog.Font;
                _settings.FontName = resultFont.Name;
                _settings.FontCharset = resultFont.GdiCharSet;
                // Settings keep a whole-number size, so a chosen 10.5 pt font is stored as 10.
                _settings.FontSize = (int)Math.Floor(resultFont.Size);
                _settings.FontStyle = resultFont.Style;
                UpdateFormattedFontName();
            }
        }

        /// <summary>
        /// The FontFamily constructor throws ArgumentException for a name that is not an installed
        /// family, and that case falls back to the generic sans-serif family.
        /// </summary>
        private static FontFamily CreateFontFamily(string name)
        {
            try
            {
                return new FontFamily(name);
            }
            catch (ArgumentException)
            {
                return new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
            }
        }

        private void UpdateFormattedFontName()
        {
            FontFormattedName = FontNameFormatter.Format(_settings.FontName, _settings.FontSize, _settings.FontStyle);
        }

        /// <summary>
        /// Builds a label such as "Arial 12, &lt;bold title&gt;, &lt;italic title&gt;" for
        /// Bold|Italic. Each style flag set in the value adds its localized title, in dictionary
        /// enumeration order. A Regular style has no entry, so it gives just "Arial 12".
        /// </summary>
        private static class FontNameFormatter
        {
            private static readonly Dictionary<FontStyle, string> FontStyleTitleDictionary;

            public static string Format(string name, int size, FontStyle style)
            {
                var builder = new StringBuilder();
                builder.Append(name);
                builder.Append(" ");
                builder.Append(size);

                foreach (var keyValue in FontStyleTitleDictionary)
                {
                    if (style.HasFlag(keyValue.Key))
                    {
                        builder.Append(", ");
                        builder.Append(keyValue.Value);
                    }
                }
            
                return builder.ToString();
            }

            /// <summary>
            /// Runs before the first Format call, so the style titles are filled before the loop
            /// reads them.
            /// </summary>
            static FontNameFormatter()
            {
                FontStyleTitleDictionary = new Dictionary<FontStyle, string>();
                FontStyleTitleDictionary[FontStyle.Bold] = VELMERIXResources.STR_FontNameFormatter_Bold;
                FontStyleTitleDictionary[FontStyle.Italic] = VELMERIXResources.STR_FontNameFormatter_Italic;
                FontStyleTitleDictionary[FontStyle.Underline] = VELMERIXResources.STR_FontNameFormatter_Underline;
                FontStyleTitleDictionary[FontStyle.Strikeout] = VELMERIXResources.STR_FontNameFormatter_Strikeout;
            }
        }

        #endregion

        /// <summary>
        /// Copies the selected position and the colors into the working settings. It then passes a
        /// new settings object built from them to the callback and sets DialogResult so the dialog
        /// closes as accepted.
        /// </summary>
        private void OnApplyCommand(object obj)
        {
            _settings.Position = (Quanelin.Export.ExportSubtitlesPosition)SelectedPosition.Value;
            _settings.FontBackgroundColor = BackgroundColor;
            _settings.FontForegroundColor = ForegroundColor;
            _settings.FontShadowColor = ShadowColor;

            _applyAction(new SubtitlesExportSettings(_settings));
            DialogResult = true;
        }       
    }
}
