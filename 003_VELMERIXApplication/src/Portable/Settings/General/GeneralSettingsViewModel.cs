/*
 * Model for the general settings page, covering language and aspect ratio. The constructor fills
 * the language list, selects the current culture and reads the aspect ratio from the layout
 * appearance service. AcceptChanges writes both back. A changed language first shows an
 * information message, then is stored through CultureInfoConfiguration.
 */
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Settings.General;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using VELMERIX.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace VELMERIX.Application.Portable.Settings.General
{
    public class GeneralSettingsViewModel : ViewModel, IChangeTracking
    {
        private static readonly string WindowTitle = Resources.STR_GeneralSettingsViewModel_WindowTitle;
        private readonly WindowService _windowService;
        private Language _language;
        private bool _maintainAspectRatio;

        public GeneralSettingsViewModel()
        {
            Title = WindowTitle;
            Languages = new BindingCollection<Language>();
            // Resolved once here, because ApplyLanguage needs the main frame to own the message
            // box.
            _windowService = CurrentDomain.ResolveService<WindowService>();

            LoadSettings();
        }

        public BindingCollection<Language> Languages { get; private set; }

        public Language Language
        {
            get { return _language; }
            set { SetProperty(ref _language, value); }
        }

        public bool MaintainAspectRatio
        {
            get { return _maintainAspectRatio; }
            set { SetProperty(ref _maintainAspectRatio, value); }
        }

        private void LoadLanguages()
        {
            var culture = CultureInfoConfiguration.GetCultureInfo();
            var availableCultures = PortableCultureInfoConfiguration.GetAvailableCultureInfos();
            var languages = new List<Language>();
            foreach (var availableCulture in availableCultures)
            {
                var language = new Language(availableCulture);
                languages.Add(language);

                // The language whose culture equals the current one becomes the selection; if
                // several match, the last match wins.
                if (availableCulture.Equals(culture))
                    Language = language;
            }

            //If current language is not in available languages support it anyway
            if (Language == null)
            {
                Language = new Language(culture);
                languages.Add(Language);
            }

            //Sort languages alphabetically
            languages.Sort((x, y) => string.CompareOrdinal(x.ToString(), y.ToString()));

            // Languages is filled only from the constructor, which runs LoadSettings once, so no
            // duplicates build up.
            Languages.AddRange(languages);
        }

        private void LoadSettings()
        {
            LoadLanguages();

            var layoutAppearanceService = CurrentDomain.ResolveService<LayoutAppearanceService>();
            MaintainAspectRatio = layoutAppearanceService.MaintainAspectRatio;
        }

        private void ApplyLanguage()
        {
            var culture = CultureInfoConfiguration.GetCultureInfo();
            //Language changed; display warning
            if (Language.Culture.Equals(culture))
                return;

            VELMERIX.Controls.MessageBox.Show(_windowService.MainFrame, Resources.STR_GeneralSettingsViewModel_LanguageChangedWarning_Message,
                Resources.STR_GeneralSettingsViewModel_LanguageChangedWarning_Title, MessageBoxButton.OK, MessageBoxImage.Information);
            // The new culture is stored only after the user closes the message box.
            CultureInfoConfiguration.SetCultureInfo(Language.Culture);
        }

        #region IChangeTracking

        public void AcceptChanges()
        {
            ApplyLanguage();
            var layoutAppearance = CurrentDomain.ResolveService<LayoutAppearanceService>();
            // The aspect-ratio value is written on every accept, whether or not it changed.
            layoutAppearance.MaintainAspectRatio = MaintainAspectRatio;
        }

        public bool IsChanged
        {
            get { return false; }
        }

        #endregion
    }
}
