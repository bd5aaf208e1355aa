/*
 * Builds the language lists once on a new navigation, then translates Text from the selected
 * source language into the selected target language. The source list is the target list with a
 * detect entry in front, and that entry has no code. The saved default target code picks the first
 * target, falling back to the first language. Dictation fills Text, copy puts Translated on the
 * clipboard, and the default command writes the selected target code to settings. Each command
 * starts its async action without awaiting it, and Translate and SetDefaultLanguage report failure
 * by notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Command;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// The translate page: a typed or dictated text, translated from the chosen language (or the
    /// detected one) into the chosen target language, which can be saved as the default.
    /// </summary>
    public class TranslatePageViewModel : VMBase
    {
        private readonly ITranslatorService _translator;
        private readonly ISettingsService _settings;
        private readonly ISpeechRecognizerService _speechRecognizer;
        private readonly IClipboardService _clipboard;
        private readonly IPopupService _popupService;

        private string _Text;
        private string _Translated;
        private ICommand _DictateCommand;
        private ICommand _TranslateCommand;
        private ICommand _SetDefaultLanguageCommand;
        private ICommand _CopyCommand;

        public string Text
        {
            get => _Text;
            set => Set(ref _Text, value);
        }

        public string Translated
        {
            get => _Translated;
            set => Set(ref _Translated, value);
        }

        /// <summary>The first entry has no code: the translator detects the language.</summary>
        public IEnumerable<LanguageViewModel> SourceLanguages { get; private set; }

        /// <summary>
        /// A plain auto-property: assigning it in code raises no change notification, unlike Text
        /// and Translated.
        /// </summary>
        public LanguageViewModel SelectedSourceLanguage { get; set; }

        public IEnumerable<LanguageViewModel> TargetLanguages { get; private set; }

        public LanguageViewModel SelectedTargetLanguage { get; set; }

        /// <summary>
        /// Each command is created on first read and cached in its field, and RelayCommand hands
        /// the unawaited Dictate task to FireAndForgetSafeAsync.
        /// </summary>
        public ICommand DictateCommand => _DictateCommand ?? (_DictateCommand = new RelayCommand(() => Dictate().FireAndForgetSafeAsync()));

        public ICommand TranslateCommand => _TranslateCommand ?? (_TranslateCommand = new RelayCommand(() => Translate().FireAndForgetSafeAsync()));

        public ICommand SetDefaultLanguageCommand => _SetDefaultLanguageCommand ?? (_SetDefaultLanguageCommand = new RelayCommand(() => SetDefaultLanguage().FireAndForgetSafeAsync()));

        public ICommand CopyCommand => _CopyCommand ?? (_CopyCommand = new RelayCommand(() =>
        {
            // Copies Translated as it stands, and the notification follows without checking the
            // copy.
            _clipboard.CopyText(Translated);
            _popupService.ShowNotification(Strings.TextSuccessfullyCopied);
        }));

        public TranslatePageViewModel(ITranslatorService translator, ISettingsService settings, ISpeechRecognizerService speechRecognizer, IClipboardService clipboard, IPopupService popupService)
        {
            PageName = Pages.Translate;

            _translator = translator;
            _settings = settings;
            _speechRecognizer = speechRecognizer;
            _clipboard = clipboard;
            _popupService = popupService;
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // Only a new navigation rebuilds the lists, so returning to the page keeps the earlier
            // selections.
            if (mode != NavigationModeShared.New)
                return;

            // Each translator entry maps Key to Code and Value to DisplayName, and this one list
            // backs both pickers.
            var languages = _translator.Languages.Select(x => new LanguageViewModel { Code = x.Key, DisplayName = x.Value }).ToList();
            SourceLanguages = new[] { new LanguageViewModel { DisplayName = Strings.DetectLanguage } }.Concat(languages).ToList();
            // Cannot throw, because the detect entry is always in the list, and it starts the page
            // in detection mode.
            SelectedSourceLanguage = SourceLanguages.First();

            var code = await _settings.GetTranslateTargetLanguageCode();
            TargetLanguages = languages;
            // A saved code that matches no language (or none saved) selects the first language; if
            // the translator offers no languages, First throws.
            SelectedTargetLanguage = languages.FirstOrDefault(x => x.Code == code) ?? languages.First();
        }

        private async Task Dictate()
        {
            var text = await _speechRecognizer.Dictate();
            // A null result leaves the current Text unchanged.
            if (text != null)
                Text = text;
        }

        private async Task Translate()
        {
            // The result is assigned even when null, which clears the previous translation before
            // the failure notice is shown.
            Translated = await _translator.TranslateString(SelectedTargetLanguage.Code, Text, SelectedSourceLanguage.Code);
            if (Translated == null)
                _popupService.ShowNotification(Strings.TranslationFailed);
        }

        private async Task SetDefaultLanguage()
        {
            try
            {
                // The success notice shows only after the awaited write, and any exception from
                // the write shows the error notice instead.
                await _settings.SetTranslateTargetLanguageCode(SelectedTargetLanguage.Code);
                _popupService.ShowNotification(Strings.DefaultTranslationLanguageNotification);
            }
            catch (Exception)
            {
                _popupService.ShowNotification(Strings.CouldntSetDefaultTranslationLanguage);
            }
        }
    }
}
