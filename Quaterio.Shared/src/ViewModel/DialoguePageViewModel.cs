/*
 * Drives the page for one dialogue lesson. On navigation it resolves the dialogue summary from the
 * parameter. On a new visit it applies the stored loop and auto-scroll settings, loads the full
 * details through GetDialogue, and then starts the audio player in the background. The fetched
 * details are kept in fullDialogue, which the vocabulary, quiz and copy commands read; null there
 * means nothing is loaded yet. Leaving the page saves the auto-scroll setting and either shuts
 * down or pauses the player, depending on the navigation mode, and returning reverses that.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.NavParams;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel.Dialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using I18NPortable;
using MediaManager;
using MediaManager.Playback;
using Splat;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Combines the lesson page base with IAudioCapable; the IAudioCapable members expose this
    /// page's loaded data as the player's display metadata.
    /// </summary>
    public class DialoguePageViewModel : LessonBasePageViewModel, IAudioCapable
    {
        readonly IInternetConnectionService _internetConnectionService;
        readonly IRatingService _ratingService;
        readonly ISystemService _systemService;
        readonly IGAnalyticsService _gAnalyticsService;
        readonly INavigationServiceEx _navigationService;
        readonly IQuaterioApiService _api;
        readonly ISettingsService _settings;
        readonly IPopupService _popupService;
        readonly IContentService _contentService;
        readonly IPurchaseService _purchaseService;
        readonly IDialogueService _dialogueService;

        /// <summary>
        /// Summary of the dialogue being shown, set only in OnNavigatedTo; while it is null,
        /// GetDialogue and OpenInBrowser return without doing anything.
        /// </summary>
        Dialogue dialogue;
        /// <summary>
        /// Full details from the API; null until GetDialogue succeeds, or when the API returns
        /// nothing, so every reader checks it first.
        /// </summary>
        DialogueDetails fullDialogue;

        #region Properties

        string _MainImageUrl;
        public string MainImageUrl
        {
            get { return _MainImageUrl; }
            set { Set(ref _MainImageUrl, value); }
        }

        IBitmap _MainImage;
        public IBitmap MainImage
        {
            get { return _MainImage; }
            set { Set(ref _MainImage, value); }
        }

        string _Description;
        public string Description
        {
            get { return _Description; }
            set { Set(ref _Description, value); }
        }

        string _AudioLoopText;
        public string AudioLoopText
        {
            get { return _AudioLoopText; }
            set { Set(ref _AudioLoopText, value); }
        }

        bool _IsAudioAvailable;
        public bool IsAudioAvailable
        {
            get { return _IsAudioAvailable; }
            set { Set(ref _IsAudioAvailable, value); }
        }

        bool _IsAudioStored;
        public bool IsAudioStored
        {
            get { return _IsAudioStored; }
            set { Set(ref _IsAudioStored, value); }
        }

        Uri _AudioUrl;
        public Uri AudioUrl
        {
            get { return _AudioUrl; }
            set { Set(ref _AudioUrl, value); }
        }

        bool _EnableAutoScroll;
        public bool EnableAutoScroll
        {
            get { return _EnableAutoScroll; }
            set { Set(ref _EnableAutoScroll, value); }
        }

        bool _IsDialogueIncomplete;
        public bool IsDialogueIncomplete
        {
            get { return _IsDialogueIncomplete; }
            set { Set(ref _IsDialogueIncomplete, value); }
        }

        /// <summary>
        /// True only after OnNavigatedTo has finished every step; OnNavigatingFrom clears it first
        /// thing.
        /// </summary>
        bool _IsLoaded;
        public bool IsLoaded
        {
            get { return _IsLoaded; }
            set { Set(ref _IsLoaded, value); }
        }

        PlayerViewModel _PlayerVM;
        public PlayerViewModel PlayerVM
        {
            get { return _PlayerVM; }
            set { Set(ref _PlayerVM, value); }
        }

        /// <summary>
        /// Reassigned from the purchase check at the end of every OnNavigatedTo, whatever the
        /// navigation mode.
        /// </summary>
        public bool IsPro { get; set; }

        #endregion

        #region IAudioCapable

        /// <summary>
        /// Computed on each read, so GetPlayer copies whatever Description, MainImageUrl and
        /// FullTitle hold at the moment the media item is built.
        /// </summary>
        public string DisplayTitle => Description;
        public string AlbumImageUri => MainImageUrl;
        public string DisplaySubtitle => FullTitle;
        public string AudioFolder => ContentFolders.AudioDialogueFolder;

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first access and cached in its backing field, so bindings
        /// always get the same instance.
        /// </summary>
        ICommand _OpenVocabularyCommand;
        public ICommand OpenVocabularyCommand
        {
            get
            {
                // The command parameter is passed straight through as the selected vocabulary
                // entry.
                return _OpenVocabularyCommand ?? (_OpenVocabularyCommand = new RelayCommand<string>(prop =>
                {
                    OpenVocabulary(prop);
                }));
            }
        }

        ICommand _OpenComprehensionQuizCommand;
        public ICommand OpenComprehensionQuizCommand
        {
            get
            {
                return _OpenComprehensionQuizCommand ?? (_OpenComprehensionQuizCommand = new RelayCommand(() =>
                {
                    OpenComprehensionQuiz();
                }));
            }
        }

        ICommand _OpenVocabularyQuizCommand;
        public ICommand OpenVocabularyQuizCommand
        {
            get
            {
                return _OpenVocabularyQuizCommand ?? (_OpenVocabularyQuizCommand = new RelayCommand(() =>
                {
                    OpenVocabularyQuiz();
                }));
            }
        }

        ICommand _RefreshCommand;
        public ICommand RefreshCommand
        {
            get
            {
                return _RefreshCommand ?? (_RefreshCommand = new RelayCommand(() =>
                {
                    Refresh();
                }));
            }
        }

        ICommand _OpenInBrowserCommand;
        public ICommand OpenInBrowserCommand
        {
            get
            {
                return _OpenInBrowserCommand ?? (_OpenInBrowserCommand = new RelayCommand(async () =>
                {
                    await OpenInBrowser();
                }));
            }
        }

        ICommand _CopyToMediaLibraryCommand;
        public ICommand CopyToMediaLibraryCommand
        {
            get
            {
                return _CopyToMediaLibraryCommand ?? (_CopyToMediaLibraryCommand = new RelayCommand(async () =>
                {
                    await CopyToMediaLibrary();
                }));
            }
        }

        ICommand _SwitchAudioLoopCommand;
        public ICommand SwitchAudioLoopCommand
        {
            get
            {
                return _SwitchAudioLoopCommand ?? (_SwitchAudioLoopCommand = new RelayCommand(() =>
                {
                    SwitchAudioLoop();
                }));
            }
        }


        #endregion

        public IGAnalyticsService GAnalytics => _gAnalyticsService;
        public IPopupService PopupService => _popupService;

        /// <summary>
        /// The Vimeo and device-type services are only handed to the base class; this class keeps
        /// the rest for its own calls.
        /// </summary>
        public DialoguePageViewModel(
            IVimeoService vimeoService,
            IDeviceTypeService deviceTypeService,
            IInternetConnectionService internetConnectionService,
            IRatingService ratingService,
            ISystemService systemService,
            IGAnalyticsService gAnalyticsService,
            INavigationServiceEx navigationService,
            IQuaterioApiService api,
            ISettingsService settings,
            IPopupService popupService,
            IContentService contentService,
            IPurchaseService purchaseService,
            IDialogueService dialogueService) : base(vimeoService, deviceTypeService, gAnalyticsService, settings, contentService)
        {
            PageName = Pages.Dialogue;

            // GetNewInstance builds a fresh PlayerViewModel rather than the container's shared
            // one, so each page has its own player.
            PlayerVM = SimpleIoc.Default.GetNewInstance<PlayerViewModel>();

            _internetConnectionService = internetConnectionService;
            _ratingService = ratingService;
            _systemService = systemService;
            _gAnalyticsService = gAnalyticsService;
            _navigationService = navigationService;
            _api = api;
            _settings = settings;
            _popupService = popupService;
            _contentService = contentService;
            _purchaseService = purchaseService;
            _dialogueService = dialogueService;
        }

        /// <summary>
        /// After the base handler runs, the order matters: the dialogue must be resolved before
        /// GetDialogue, and GetDialogue must finish before GetPlayer, which reads fullDialogue and
        /// the display titles.
        /// </summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            await base.OnNavigatedTo(parameter, mode);

            // Accepts a Dialogue, a string starting with "quaterio-dialogue" resolved by the
            // dialogue service, or a numeric string treated as an ordinal; any other string leaves
            // dialogue unchanged.
            if (parameter != null)
            {
                if (parameter is Dialogue dia)
                    dialogue = dia;
                else if( parameter is string p)
                {
                    if(p.StartsWith("quaterio-dialogue"))
                    {
                        dialogue = await _dialogueService.GetDialogueByNavigationParameter(p);
                    }
                    else
                    {
                        // If TryParse fails, dialogue keeps its previous value; for example "12"
                        // loads the dialogue with ordinal 12.
                        int ordinal = 0;
                        if (int.TryParse(p, out ordinal))
                        {
                            dialogue = await _api.GetDialogueByOrdinal(ordinal);
                        }
                    }
                }
            }

            // Only a new navigation reloads settings and data; Back and Paused reuse what is
            // already loaded.
            if (mode == NavigationModeShared.New)
            {
                bool isAudioLoop = await _settings.GetIsAudioLoop();
                AudioLoopText = isAudioLoop ? Strings.AudioLoopOn : Strings.AudioLoopOff;
                // RepeatMode.One makes the player loop the current track; the same mapping is used
                // in SwitchAudioLoop.
                CrossMediaManager.Current.RepeatMode = isAudioLoop ? RepeatMode.One : RepeatMode.Off;

                EnableAutoScroll = await _settings.GetIsAutoScrollEnabled();

                await GetDialogue();

                await _ratingService.RateApp();

                // Analytics is only sent when a dialogue was resolved, with its ordinal as the
                // label.
                if (dialogue != null)
                    _gAnalyticsService.SendEvent("DialogueOpening", dialogue.Ordinal.ToString(), "", 0L);

                // Not awaited, so navigation completes while the player is still initialising;
                // exceptions are handled by FireAndForgetSafeAsync.
                GetPlayer().FireAndForgetSafeAsync();
            }
            else if (mode == NavigationModeShared.Back)
            {
                // Rebuilds the player from data already loaded; this pairs with the UnInit that
                // OnNavigatingFrom runs when leaving by Back or Forward.
                GetPlayer().FireAndForgetSafeAsync();
            }
            else if (mode == NavigationModeShared.Paused)
            {
                // Pairs with PauseBasedOnPlan in OnNavigatingFrom for the Paused mode.
                await PlayerVM.ResumeBasedOnPlan();
            }

            bool b = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);
            IsPro = b;

            IsLoaded = true;
        }

        /// <summary>
        /// Builds a one-item playlist; before details load, AudioUrl is null, and Ordinal is 0 when
        /// no dialogue is set.
        /// </summary>
        async Task GetPlayer()
        {
            var newItem = new MediaItemSourceViewModel
            {
                AudioFolder = AudioFolder,
                AudioUrl = fullDialogue?.AudioUrl,
                DisplayTitle = DisplayTitle,
                DisplaySubtitle = DisplaySubtitle,
                Ordinal = dialogue != null ? dialogue.Ordinal : 0
            };

            await PlayerVM.Init(new List<MediaItemSourceViewModel> { newItem });
        }
       
        /// <summary>
        /// Passes force through to GetFullDialogue and to the main image load. The dialogue is
        /// added to recents and the titles are set before the fetch, so they appear even if the
        /// fetch returns null.
        /// </summary>
        async Task GetDialogue(bool force = false)
        {
            if (dialogue == null)
                return;

            await _api.InsertToRecents(dialogue.ToLesson());

            Title = dialogue.Title;
            Ordinal = dialogue.Ordinal.ToString();
            // For example, ordinal 12 and title "At the Bank" give "12 - At the Bank".
            FullTitle = Ordinal + " - " + Title;

            Description = dialogue.Description;
            fullDialogue = await _api.GetFullDialogue(dialogue.Ordinal, force);


            // With no details, only this flag is set; speakers, messages, audio and images keep
            // any values from an earlier load.
            if (fullDialogue == null)
            {
                IsDialogueIncomplete = true;
            }
            else
            {
                MainImageUrl = fullDialogue.MainImageUrl;

                // Only the first two speakers are used and any further ones are ignored; with a
                // single speaker, SpeakerTwo is left as it was.
                if (fullDialogue.Speakers != null)
                {
                    if (fullDialogue.Speakers.Length > 0)
                    {
                        SpeakerOne = new SpeakerViewModel(fullDialogue.Speakers[0]);
                        await SpeakerOne.GetImages();
                    }
                    if (fullDialogue.Speakers.Length > 1)
                    {
                        SpeakerTwo = new SpeakerViewModel(fullDialogue.Speakers[1]);
                        await SpeakerTwo.GetImages();
                    }
                }

                // Every message gets the same colours and font size from the base class, and
                // Messages is replaced with a new list rather than changed in place.
                var list = new List<MessageViewModel>();
                foreach (var item in fullDialogue.Messages)
                {
                    list.Add(new MessageViewModel(item, MessageBubbleColor, MessageForegroundColor, AnotherMessageBubbleColor, MessageFontSize));
                }
                Messages = list;

                // Set on every load, so a refresh that loses the audio URL clears it.
                IsAudioAvailable = fullDialogue.AudioUrl != null;

                AudioUrl = fullDialogue.AudioUrl.SafeToUri();

                VimeoUrl = fullDialogue.VimeoUrl;
                await GetDirectVideoUri();

                MainImage = await _contentService.GetImageSource(MainImageUrl.SafeToUri(), ContentFolders.ImageMainFolder, force);

                // The returned quiz is not used here; the call only fetches it for this dialogue's
                // key and ordinal.
                await _api.GetComprehensionQuiz(dialogue.Key, dialogue.Ordinal);

                // Sent only after a successful load, through the MVVM Light messenger, so any
                // listeners can reload the recents list that InsertToRecents changed.
                Messenger.Default.Send(new RefreshRecentsMessage());
            }
        }

        /// <summary>
        /// The base handler runs first; other navigation modes leave the player untouched.
        /// </summary>
        public override async Task OnNavigatingFrom(object parameter, NavigationModeShared mode)
        {
            await base.OnNavigatingFrom(parameter, mode);

            IsLoaded = false;

            // Saved on every departure and read back on the next new navigation.
            await _settings.SetIsAutoScrollEnabled(EnableAutoScroll);

            if (mode == NavigationModeShared.Back || mode == NavigationModeShared.Forward)
            {
                await PlayerVM.UnInit();
            }
            else if(mode == NavigationModeShared.Paused)
            {
                await PlayerVM.PauseBasedOnPlan();
            }
        }

        /// <summary>
        /// The vocab argument is not checked; it may be null or absent from the list and is passed
        /// on as it is.
        /// </summary>
        public void OpenVocabulary(string vocab)
        {
            if (fullDialogue == null)
                return;

            var p = new VocabularyPageNavParam
            {
                Vocabularies = fullDialogue.Vocabularies,
                SelectedVocabulary = vocab
            };

            if(fullDialogue != null)
                _navigationService.Navigate(Pages.Vocabulary, p);
        }

        /// <summary>
        /// Forces a reload only when internet access is available; offline, the refresh runs with
        /// force set to false.
        /// </summary>
        public async void Refresh()
        {
            IsBusy = true;

            await GetDialogue(_internetConnectionService.CheckInternetAccess());

            IsBusy = false;
        }

        /// <summary>
        /// Reads the stored value, inverts it and saves it, then updates the label and repeat mode
        /// with the same mapping OnNavigatedTo uses.
        /// </summary>
        async void SwitchAudioLoop()
        {
            bool isAudioLoop = await _settings.GetIsAudioLoop();
            isAudioLoop = !isAudioLoop;
            await _settings.SetIsAudioLoop(isAudioLoop);
            AudioLoopText = isAudioLoop ? Strings.AudioLoopOn : Strings.AudioLoopOff;
            CrossMediaManager.Current.RepeatMode = isAudioLoop ? RepeatMode.One : RepeatMode.Off;
        }

        /// <summary>
        /// Shows a popup instead of navigating when the details or their vocabulary quiz are
        /// missing.
        /// </summary>
        public async Task OpenVocabularyQuiz()
        {
            if (fullDialogue?.VocabularyQuiz != null)
            {
                _navigationService.Navigate(Pages.VocabularyQuiz, fullDialogue.VocabularyQuiz);
            }
            else
            {
                await _popupService.ShowAsync(Strings.VocabularyQuizIsNotAvailable, Strings.VocabularyQuiz, Strings.Close);
            }
        }

        /// <summary>
        /// Passes the dialogue summary, not the full details, as the navigation parameter.
        /// </summary>
        public void OpenComprehensionQuiz()
        {
            _navigationService.Navigate(Pages.ComprehensionQuiz, dialogue);
        }

        public async Task OpenInBrowser()
        {
            if (dialogue == null)
                return;

            await _systemService.Launch(dialogue.Url, true);
        }

        /// <summary>
        /// The confirmation popup comes first; if details are not loaded, nothing happens after the
        /// user confirms.
        /// </summary>
        async Task CopyToMediaLibrary()
        {
            var result = await _popupService.ShowAsync(Strings.CopyToMediaLibraryContent, Strings.CopyToMediaLibraryTitle, Strings.Copy, Strings.Cancel);
            if (result != PopupResult.Primary)
                return;

            if (fullDialogue == null)
                return;

            int count = await _contentService.CopyContentToMediaLibrary(new[] 
            {
                new LocalFile
                {
                    Uri = fullDialogue.AudioUrl.SafeToUri(),
                    Folder = ContentFolders.AudioDialogueFolder
                }
            });


            // The localised template is formatted with the count, for example 1 copied file; a
            // count of 0 or less shows the "did not copy" message.
            if (count > 0)
                await _popupService.ShowAsync("SuccessfullyCopiedNoAudioFiles".Translate(count), Strings.Status, Strings.Ok);
            else
                await _popupService.ShowAsync(Strings.DidNotCopyAnything, Strings.Status, Strings.Ok);
        }

        /// <summary>
        /// Tracks opening, sending and failure as separate analytics actions; nothing is sent
        /// unless the user presses the primary button.
        /// </summary>
        public async Task Report()
        {
            var reportVm = new ReportViewModel();

            _gAnalyticsService.SendEvent(Analytics.Events.Report, Analytics.Actions.Report.Opened, Analytics.Labels.Report.Lesson);
            var result = await _popupService.ShowAsync(reportVm, Strings.Report, Strings.Send);
            if (result == PopupResult.Primary)
            {
                // SubjectNumber is the Ordinal string set in GetDialogue; the URL is null when no
                // dialogue is set.
                var request = new Dto.ProblemReportRequest
                {
                    ProblemReport = new Dto.ProblemReportDto
                    {
                        SubjectNumber = Ordinal,
                        SubjectUrl = dialogue?.Url,
                        SubjectType = Dto.ProblemReportSubjectType.Lesson,
                        ContactEmail = reportVm.ContactEmail,
                        ContactName = reportVm.ContactName,
                        Details = reportVm.Details
                    }
                };

                var response = await _api.Report(request);
                // A null response counts as a failure, the same as Success being false.
                if (response != null && response.Success)
                {
                    _popupService.ShowNotification(Strings.Report_Sent);
                    _gAnalyticsService.SendEvent(Analytics.Events.Report, Analytics.Actions.Report.Sent, Analytics.Labels.Report.Lesson);
                }
                else
                {
                    _popupService.ShowNotification(Strings.Report_Failed);
                    _gAnalyticsService.SendEvent(Analytics.Events.Report, Analytics.Actions.Report.Failed, Analytics.Labels.Report.Lesson);
                }
            }
        }
    }
}
