/*
 * Wraps one Vocabulary item for display and drives its actions through lazily built commands. The
 * constructor resolves its services from SimpleIoc and copies the expression, explanation and
 * audio link from the model. InitCommand broadcasts a StopAudioMessage and marks the item loaded.
 * TranslateCommand toggles between the original explanation and a translation into the user's
 * chosen target language, and opens the settings page when no language is chosen. SayCommand hands
 * the expression to the speech recognizer. Views see state only through change-notifying
 * properties.
 */
using System.Windows.Input;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using I18NPortable;
using static Quaterio.Shared.Navigation.Pages;
using static Quaterio.Shared.Services.ContentFolders;

namespace Quaterio.Shared.ViewModel
{
    public class VocabularyViewModel : VMBase, IAudioCapable
    {
        private ITranslatorService _translator;
        private ISpeechRecognizerService _speechRecognizer;

        private readonly INavigationServiceEx _navigationService;
        private readonly ISettingsService _settings;
        
        /// <summary>
        /// Assigned once in the constructor and stays null if the constructor receives a null
        /// model.
        /// </summary>
        public Vocabulary Model { get; }

        private string _Expression;
        public string Expression
        {
            get { return _Expression; }
            set { Set(ref _Expression, value); }
        }

        private string _Explanation;
        public string Explanation
        {
            get { return _Explanation; }
            set { Set(ref _Explanation, value); }
        }

        private System.Uri _AudioUrl;
        public System.Uri AudioUrl
        {
            get { return _AudioUrl; }
            set { Set(ref _AudioUrl, value); }
        }

        /// <summary>
        /// Within this class it is only set to true, in the constructor, when the model's audio
        /// link converts to a Uri.
        /// </summary>
        private bool _IsAudioAvailable;
        public bool IsAudioAvailable
        {
            get { return _IsAudioAvailable; }
            set { Set(ref _IsAudioAvailable, value); }
        }

        private bool _IsSayVocabEnabled;
        public bool IsSayVocabEnabled
        {
            get { return _IsSayVocabEnabled; }
            set { Set(ref _IsSayVocabEnabled, value); }
        }

        private bool _IsAudioReady;
        public bool IsAudioReady
        {
            get { return _IsAudioReady; }
            set { Set(ref _IsAudioReady, value); }
        }

        /// <summary>
        /// TranslateVocab treats null or empty as "original shown" and anything else as
        /// "translation shown".
        /// </summary>
        private string _TranslatedExplanation;
        public string TranslatedExplanation
        {
            get { return _TranslatedExplanation; }
            set { Set(ref _TranslatedExplanation, value); }
        }

        private bool _IsLoaded;
        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set { Set(ref _IsLoaded, value); }
        }

        /// <summary>
        /// Computed from Explanation with no notification of its own, so changing Explanation
        /// raises PropertyChanged only for Explanation.
        /// </summary>
        public string DisplayTitle
        {
            get { return Explanation; }
        }

        public string AlbumImageUri
        {
            get { return null; }
        }

        public string DisplaySubtitle
        {
            // Looks up the localized VocabularyTitle format and fills it with the model's Ordinal
            // and the current Expression.
            get { return "VocabularyTitle".Translate(Model.Ordinal, Expression); }
        }

        public string AudioFolder
        {
            // AudioVocabFolder comes from the static import of ContentFolders.
            get { return AudioVocabFolder; }
        }

        private ICommand _TranslateCommand;
        public ICommand TranslateCommand
        {
            get
            {
                // Built on first read and cached, so every binding gets the same command instance.
                return _TranslateCommand
                    ?? (_TranslateCommand = new RelayCommand(
                                          () =>
                                          {
                                              TranslateVocab();
                                          }));
            }
        }

        private ICommand _SayCommand;
        public ICommand SayCommand
        {
            get
            {
                // RelayCommand takes an Action, so this async lambda runs as async void and the
                // caller does not wait for Say.
                return _SayCommand
                    ?? (_SayCommand = new RelayCommand(
                                          async () =>
                                          {
                                              await Say();
                                          }));
            }
        }

        private ICommand _InitCommand;
        public ICommand InitCommand
        {
            get
            {
                return _InitCommand
                    ?? (_InitCommand = new RelayCommand(
                                          () =>
                                          {
                                              Initialize();
                                          }));
            }
        }

        public VocabularyViewModel(
            Vocabulary model
            )
        {
            // With a null model the constructor stops here, leaving the services, Model and all
            // properties at their defaults.
            if (model == null)
                return;

            _speechRecognizer = SimpleIoc.Default.GetInstance<ISpeechRecognizerService>();
            _translator = SimpleIoc.Default.GetInstance<ITranslatorService>();
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _settings = SimpleIoc.Default.GetInstance<ISettingsService>();

            Model = model;
            Expression = model.Expression;
            Explanation = model.Explanation;
            // IsAudioAvailable below depends on this returning null when the link cannot be turned
            // into a Uri.
            AudioUrl = model.AudioUrl.SafeToUri();

            if (AudioUrl != null)
                IsAudioAvailable = true;

        }

        public void Initialize()
        {
            // Goes out on the default Messenger, so any registered StopAudioMessage recipient can
            // react before this item is marked loaded.
            Messenger.Default.Send(new StopAudioMessage());
            IsLoaded = true;
        }

        public async void TranslateVocab()
        {
            if (Explanation == null)
                return;

            // A second press clears the translation, so the view falls back to the original text
            // instead of calling the translator again.
            if (!string.IsNullOrEmpty(TranslatedExplanation))
            {
                // show original Explanation
                TranslatedExplanation = null;
                return;
            }

            IsBusy = true;

            // A null code means no target language is set. Example: null opens Settings with
            // "language", and a set code such as "de" leads to a translation call.
            var toCode = await _settings.GetTranslateTargetLanguageCode();
            if (toCode == null)
            {
                _navigationService.Navigate(Settings, "language");
            }
            else
            {
                var translated = await _translator.TranslateString(toCode, Explanation);
                TranslatedExplanation = translated;
                // A null result from the translator becomes the localized failure text, so the
                // view never shows a blank translation.
                if (TranslatedExplanation == null)
                    TranslatedExplanation = Strings.TranslationFailed;
            }
            
            // Reached on both branches, including the settings navigation.
            IsBusy = false;
        }

        public async System.Threading.Tasks.Task Say()
        {
            await _speechRecognizer.Recognize(Expression);
        }

    }
}
