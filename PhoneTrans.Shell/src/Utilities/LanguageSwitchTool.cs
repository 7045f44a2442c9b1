/*
 * Switches the interface language. Each language the program lists (LanguageType) has its
 * dictionary of texts; the one of the chosen language is merged into the application's resources
 * in place of the previous one, so DynamicResource texts and ResourceManager.GetResourceValue
 * follow it. Only the English dictionary ships: a language without its own dictionary shows the
 * English texts. The choice is kept in the config for the next start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using calriVio.Utilities.Config;
using calriVio.Utilities.PTApplication;

namespace PhoneTrans.Shell.Utilities
{
    public class LanguageSwitchTool
    {
        private const string DefaultCulture = "en-US";
        private const string DictionaryPath = "pack://application:,,,/PhoneTrans.Shell;component/src/Languages/{0}.xaml";
        private static readonly object _lock = new object();
        private static LanguageSwitchTool _instance;
        private ResourceDictionary _dictionary;

        /// <summary>
        /// The languages offered, by LanguageType; LIndex is the order the language window shows them in.
        /// </summary>
        public List<LanguageModel> languageList { get; } = new List<LanguageModel>
        {
            new LanguageModel { LKey = "en-US", LName = "English", LIndex = (int)LanguageType.en },
            new LanguageModel { LKey = "fr-FR", LName = "Français", LIndex = (int)LanguageType.fr },
            new LanguageModel { LKey = "de-DE", LName = "Deutsch", LIndex = (int)LanguageType.de },
            new LanguageModel { LKey = "es-MX", LName = "Español", LIndex = (int)LanguageType.es },
            new LanguageModel { LKey = "ar-AR", LName = "العربية", LIndex = (int)LanguageType.ar },
            new LanguageModel { LKey = "zh-CN", LName = "中文", LIndex = (int)LanguageType.zh },
            new LanguageModel { LKey = "ja-JP", LName = "日本語", LIndex = (int)LanguageType.ja },
        };

        public static LanguageSwitchTool Instance
        {
            get
            {
                lock (_lock)
                {
                    return _instance ?? (_instance = new LanguageSwitchTool());
                }
            }
        }

        /// <summary>
        /// The culture name of the current language ("en-US", "fr-FR" ...).
        /// </summary>
        public string Culture { get; private set; } = DefaultCulture;

        public string GetCurrentCultureName()
        {
            return Culture;
        }

        public LanguageType GetLanguageType()
        {
            return (LanguageType)languageList.First(p => p.LKey == Culture).LIndex;
        }

        /// <summary>
        /// Shows the interface in the language of culture (English for a culture not listed) and
        /// keeps the choice.
        /// </summary>
        public void SetLanguage(string culture)
        {
            var language = languageList.FirstOrDefault(p => p.LKey == culture) ?? languageList.First(p => p.LKey == DefaultCulture);
            Culture = language.LKey;
            languageList.ForEach(p => p.IsSelected = p == language);
            SoftwareInfo.CurrentLang = Culture.Substring(0, 2);

            var dictionary = LoadDictionary(Culture) ?? LoadDictionary(DefaultCulture);
            var resources = Application.Current.Resources.MergedDictionaries;
            if (_dictionary != null)
            {
                resources.Remove(_dictionary);
            }
            _dictionary = dictionary;
            resources.Add(_dictionary);
            ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Language, CSecondNodeKey.CurLanguage, Culture);
            Trace.TraceInformation("Language: " + Culture);
        }

        private static ResourceDictionary LoadDictionary(string culture)
        {
            try
            {
                return new ResourceDictionary { Source = new Uri(string.Format(DictionaryPath, culture), UriKind.Absolute) };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// One language of the language window.
    /// </summary>
    public class LanguageModel : Prism.Mvvm.BindableBase
    {
        public string LKey { get; set; }

        public string LName { get; set; }

        public int LIndex { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }
}
