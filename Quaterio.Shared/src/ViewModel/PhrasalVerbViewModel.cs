using System.Collections.Generic;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// One phrasal verb with its explanation and examples; translates the explanation on demand
    /// and checks the user's pronunciation of the verb, as VocabularyViewModel does for a word.
    /// </summary>
    public class PhrasalVerbViewModel : VMBase
    {
        private readonly ITranslatorService _translator;
        private readonly ISpeechRecognizerService _speechRecognizer;
        private readonly INavigationServiceEx _navigationService;
        private readonly ISettingsService _settings;

        private string _TranslatedExplanation;

        public PhrasalVerb Model { get; }

        public string Verb => Model.Verb;

        public string Explanation => Model.Explanation;

        public IEnumerable<string> Examples => Model.Examples;

        public string TranslatedExplanation { get => _TranslatedExplanation; set => Set(ref _TranslatedExplanation, value); }

        public PhrasalVerbViewModel(PhrasalVerb model)
        {
            _translator = SimpleIoc.Default.GetInstance<ITranslatorService>();
            _speechRecognizer = SimpleIoc.Default.GetInstance<ISpeechRecognizerService>();
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _settings = SimpleIoc.Default.GetInstance<ISettingsService>();

            Model = model;
        }

        /// <summary>
        /// A toggle, like VocabularyViewModel.TranslateVocab: a shown translation is cleared; with no
        /// target language the settings page opens at the language choice.
        /// </summary>
        public async Task Translate()
        {
            if (!string.IsNullOrEmpty(TranslatedExplanation))
            {
                TranslatedExplanation = null;
                return;
            }

            var toCode = await _settings.GetTranslateTargetLanguageCode();
            if (toCode == null)
            {
                _navigationService.Navigate(Pages.Settings, "language");
                return;
            }

            IsBusy = true;
            TranslatedExplanation = await _translator.TranslateString(toCode, Explanation) ?? Strings.TranslationFailed;
            IsBusy = false;
        }

        public async Task Say()
        {
            await _speechRecognizer.Recognize(Verb);
        }
    }
}
