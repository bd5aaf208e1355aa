/*
 * Translates a grammar entry's description into the user's chosen language on demand. Services
 * come from the SimpleIoc default container rather than through the constructor. Translate reads
 * the target language code from settings. When no code is set, it sends the user to the settings
 * page instead of translating.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;
using I18NPortable;

namespace Quaterio.Shared.ViewModel
{   
    public class GrammarViewModel : Mvvm.VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly ITranslatorService _translatorService;
        private readonly ISettingsService _settings;
        private string _Title;
        private string _Description;
        private string _Group;
        private string _Translated;

        public string Title { get => _Title; set => Set(ref _Title, value); }

        public string Description { get => _Description; set => Set(ref _Description, value); }

        public string Group { get => _Group; set => Set(ref _Group, value); }

        public string Translated { get => _Translated; set => Set(ref _Translated, value); }

        public GrammarViewModel()
        {
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _translatorService = SimpleIoc.Default.GetInstance<ITranslatorService>();
            _settings = SimpleIoc.Default.GetInstance<ISettingsService>();
        }

        /// <summary>
        /// Sets IsBusy for the whole call. The HTML-stripped Description is sent to the translator,
        /// and the result lands in Translated, which raises a property change for the view.
        /// </summary>
        public async Task Translate()
        {
            IsBusy = true;
            try
            {
                var lang = await _settings.GetTranslateTargetLanguageCode();
                if (lang == null)
                {
                    // The "language" argument is passed to the settings page, which receives it as
                    // its navigation parameter.
                    _navigationService.Navigate(Pages.Settings, "language");
                }
                else
                {
                    Translated = await _translatorService.TranslateString(lang, Description.StripHTML(), null);
                }
            }
            finally
            {
                // Reset also when settings or the translator throw.
                IsBusy = false;
            }
        }
    }

}
