/*
 * Wraps one lesson for display and opening. It copies the lesson's fields into change-notifying
 * properties and starts loading the cover image in the background. When a lesson is opened on
 * Android without a pro license, it consults a free-open counter kept in the state service and may
 * show an ad prompt before going to the dialogue or video page. DownloadInterview fetches a
 * dialogue's images, optional audio and quiz into content folders. Services come from the
 * SimpleIoc container, so they must be registered before any instance is built.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

using GalaSoft.MvvmLight.Ioc;

using Splat;

namespace Quaterio.Shared.ViewModel
{
    public class LessonViewModel : VMBase
    {
        /// <summary>
        /// Value the free-open counter starts from and is reset to after an ad turn. With 2, opens
        /// go: state absent so 2 is read and 1 stored with no ad, then 1 read and 0 stored with no
        /// ad, then 0 read so 2 is stored and an ad is due, meaning every third open shows one.
        /// </summary>
        private const int RemainingFreeOpensDefault = 2;
        /// <summary>
        /// Stored when the prompt is dismissed, so the very next open finds 0 and prompts again
        /// instead of waiting a full cycle.
        /// </summary>
        private const int RemainingFreeOpensMinimum = 0;

        private readonly IQuaterioApiService _api;
        private readonly IContentService _contentService;
        private readonly INavigationServiceEx _navigationService;
        private readonly IAdService _adService;
        private readonly IStateService _stateService;
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly IPopupService _popupService;
        private readonly ISettingsService _settingsService;
        private readonly IDeviceTypeService _deviceTypeService;

        private string _Title;
        private Uri _Url;
        private int _Ordinal;

        private Uri _CoverUrl;
        private IBitmap _Cover;

        private string _Description;
        private string _Difficulty;

        private bool _IsSelectionEnabled;
        private bool _IsSelected;

        private bool _IsAvailableOffline;
        private bool _IsProLicense;

        private bool _IsCurrentlyPlaying;

        public Lesson Model { get; }

        public string Title
        {
            get => _Title;
            set => Set(ref _Title, value);
        }

        public Uri Url
        {
            get => _Url;
            set => Set(ref _Url, value);
        }

        public int Ordinal
        {
            get => _Ordinal;
            set => Set(ref _Ordinal, value);
        }

        public Uri CoverUrl
        {
            get => _CoverUrl;
            set => Set(ref _CoverUrl, value);
        }

        public IBitmap Cover
        {
            get => _Cover;
            set => Set(ref _Cover, value);
        }

        public string Description
        {
            get => _Description;
            set => Set(ref _Description, value);
        }

        public string Difficulty
        {
            get => _Difficulty;
            set => Set(ref _Difficulty, value);
        }

        public bool IsSelectionEnabled
        {
            get => _IsSelectionEnabled;
            set => Set(ref _IsSelectionEnabled, value);
        }

        public bool IsSelected
        {
            get => _IsSelected;
            set => Set(ref _IsSelected, value);
        }

        public bool IsAvailableOffline
        {
            get => _IsAvailableOffline;
            set => Set(ref _IsAvailableOffline, value);
        }

        public bool IsProLicense
        {
            get => _IsProLicense;
            set => Set(ref _IsProLicense, value);
        }

        public bool IsCurrentlyPlaying
        {
            get => _IsCurrentlyPlaying;
            set => Set(ref _IsCurrentlyPlaying, value);
        }

        //Key to Track how many more time a lesson can be opened without asking to purchase
        public string RemainingFreeOpensKey => nameof(RemainingFreeOpensKey);

        /// <summary>
        /// Services are resolved before the null check, so they are set even when no lesson is
        /// given; a null lesson leaves every property at its default and starts no cover load.
        /// </summary>
        public LessonViewModel(Lesson lesson, bool isPro)
        {
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _api = SimpleIoc.Default.GetInstance<IQuaterioApiService>();
            _contentService = SimpleIoc.Default.GetInstance<IContentService>();
            _adService = SimpleIoc.Default.GetInstance<IAdService>();
            _stateService = SimpleIoc.Default.GetInstance<IStateService>();
            _gAnalyticsService = SimpleIoc.Default.GetInstance<IGAnalyticsService>();
            _popupService = SimpleIoc.Default.GetInstance<IPopupService>();
            _settingsService = SimpleIoc.Default.GetInstance<ISettingsService>();
            _deviceTypeService = SimpleIoc.Default.GetInstance<IDeviceTypeService>();

            Model = lesson;
            if (Model == null) return;

            Title = Model.Title;
            Url = Model.Url.SafeToUri();
            Ordinal = Model.Ordinal;

            CoverUrl = Model.CoverUrl.SafeToUri();

            Description = Model.Description;
            Difficulty = Model.Difficulty;

            IsProLicense = isPro;

            // Started without awaiting, so the constructor returns before the image exists; Cover
            // is set later through Set, which lets bound views update when it arrives.
            GetCoverImage().FireAndForgetSafeAsync();
        }
        /// <summary>
        /// Decides whether an ad step is needed, runs it, then navigates by lesson type unless the
        /// ad step cancels or redirects.
        /// </summary>
        public async Task Open()
        {
     
            // ShouldShowAd changes the stored counter each time it runs, so it must be called only
            // once per open.
            if (ShouldShowAd())
            {
                // While the snooze flag is true, the ad plays straight away with no prompt; the
                // flag is set only when the user picks the ad option below.
                var snoozeAdMessage = await _settingsService.Get(_settingsService.SnoozeAdMessageKey, false);
                if (snoozeAdMessage)
                {
                    _gAnalyticsService.SendEvent("InterstitialMessage", "AlreadySnoozed");
                    await ShowAd();
                }
                else
                {
                    _gAnalyticsService.SendEvent("InterstitialMessage", "Show");
                    // Primary leads to the ad, Secondary to the purchase page, and any other
                    // result cancels the open.
                    var result = await _popupService.ShowAsync(Strings.PleaseDonateDevelopmentByWatchingAds, Strings.WatchAdToOpenLesson, Strings.WatchAds, Strings.BuyPro);
                    if (result == PopupResult.Primary)
                    {
                        _gAnalyticsService.SendEvent("InterstitialMessage", "WatchAd");
                        // Saved with a seven-day span, so the prompt is skipped for that period
                        // after the user agrees to ads.
                        await _settingsService.Save(_settingsService.SnoozeAdMessageKey, true, TimeSpan.FromDays(7));
                        await ShowAd();
                    }
                    else if(result == PopupResult.Secondary)
                    {
                        _gAnalyticsService.SendEvent("InterstitialMessage", "Purchase");
                        _gAnalyticsService.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.LessonInterstitial);
                        _navigationService.Navigate(Pages.Purchase);
                        // Returns so the lesson itself is not opened when the user goes to
                        // purchase.
                        return;
                    }
                    else
                    {
                        _gAnalyticsService.SendEvent("InterstitialMessage", "None");
                        _stateService.SetState(RemainingFreeOpensKey, RemainingFreeOpensMinimum);
                        return;
                    }
                }
            }

            // Reached after an awaited ad or when no ad is due; lesson types other than Dialogue
            // and Video cause no navigation.
            if (Model.Type == LessonType.Dialogue)
            {
                _navigationService.Navigate(Pages.Dialogue, Model.ToDialogue());
            }
            else if (Model.Type == LessonType.Video)
            {
                _navigationService.Navigate(Pages.Video, Model.ToVideo());
            }
        }

        /// <summary>
        /// Returns true only on Android, without a pro license, once the counter has reached zero
        /// or below; every call either decrements the counter or resets it.
        /// </summary>
        private bool ShouldShowAd()
        {
            if (_deviceTypeService.DevicePlatform != Platform.Android)
                return false;

            if (IsProLicense)
                return false;

            var remainingFreeOpens = _stateService.GetState(RemainingFreeOpensKey, RemainingFreeOpensDefault);

            if (remainingFreeOpens > 0)
            {
                remainingFreeOpens--;
                _stateService.SetState(RemainingFreeOpensKey, remainingFreeOpens);
                return false;
            }

            // Reset before returning true, so after an ad the user again gets two free opens.
            _stateService.SetState(RemainingFreeOpensKey, RemainingFreeOpensDefault);

            return true;
        }

        /// <summary>
        /// Logs the lesson ordinal, then awaits the interstitial so that navigation in Open follows
        /// the ad.
        /// </summary>
        private async Task ShowAd()
        {
            _gAnalyticsService.SendEvent("ShowingInterstitialAd", Model.Ordinal.ToString());
            await _adService.ShowInterstitial();
        }

        private async Task GetCoverImage()
        {
            Cover = await _contentService.GetImageSource(CoverUrl, ContentFolders.ImageCoverFolder);
        }

        /// <summary>
        /// Works only for dialogue lessons and fetches the full dialogue by Ordinal; returns
        /// quietly if the lesson is missing, not a dialogue, or the API gives null.
        /// </summary>
        public async Task DownloadInterview(bool audioToo, bool vocabAudioToo)
        {
            if (Model == null || Model.Type != LessonType.Dialogue)
                return;

            var dialogue = await _api.GetFullDialogue(Ordinal);
            if (dialogue == null)
            {
                return;
            }

            // The returned image is discarded; the call is made for its fetch into the main image
            // folder.
            await _contentService.GetImageSource(dialogue.MainImageUrl.SafeToUri(), ContentFolders.ImageMainFolder);

            if (dialogue.Speakers != null)
            {
                var speakers = dialogue.Speakers.ToArray();
                // Speaker images are fetched only when there are at least two speakers, and only
                // for the first two; a single speaker gets none.
                if (speakers.Length > 1)
                {
                    var speakerOne = new SpeakerViewModel(speakers[0]);
                    var speakerTwo = new SpeakerViewModel(speakers[1]);

                    await speakerOne.GetImages();
                    await speakerTwo.GetImages();
                }

            }
            // Dialogue audio is fetched only when the caller asks for it and the dialogue has an
            // audio URL.
            if (audioToo && dialogue.AudioUrl != null)
            {
                await _contentService.GetContent(dialogue.AudioUrl.SafeToUri(), ContentFolders.AudioDialogueFolder);
            }

            if (vocabAudioToo && dialogue.Vocabularies != null)
            {
                // Vocabulary entries without an audio URL are skipped; the rest are fetched one
                // after another, not in parallel.
                foreach (var item in dialogue.Vocabularies)
                {
                    if (item.AudioUrl != null)
                    {
                        await _contentService.GetContent(item.AudioUrl.SafeToUri(), ContentFolders.AudioVocabFolder);
                    }
                }
            }
            // The quiz is requested last by lesson key and ordinal, and its result is not kept
            // here.
            await _api.GetComprehensionQuiz(Model.Key, Ordinal);
        }
    }
}
