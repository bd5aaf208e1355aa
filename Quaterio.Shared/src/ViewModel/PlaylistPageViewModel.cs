/*
 * Keeps a lesson playlist that survives between sessions through the API service's cache, which
 * holds the lesson list and the audio URL played last. On a New navigation it either restores the
 * saved list into the player and jumps to the last played item, or, when nothing is saved, asks
 * the user to pick lessons and starts playback. The player's NowPlayingChanged callback marks the
 * current lesson and stores its URL. For that to work, Lessons and the player's items must stay in
 * the same order. Leaving the page pauses the player or releases it, depending on the navigation
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using static Quaterio.Shared.Services.Analytics;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Shared.ViewModel
{
    public class PlaylistPageViewModel : VMBase
    {
        private readonly IPopupService _popupService;
        private readonly IQuaterioApiService _quaterioApiService;
        private readonly IPurchaseService _purchaseService;
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly IAdService _adService;

        /// <summary>
        /// These cache keys are shared by GetPlayer, CreateNewPlaylist, ClearPlaylist and
        /// NowPlayingChanged. Renaming one stops earlier saved data from being found.
        /// </summary>
        private readonly string playlistKey = "playlist";
        private readonly string lastPlayedAudioUrlKey = "lastPlayedAudioUrl";
        private readonly string audioFolder = ContentFolders.AudioDialogueFolder;

        public PlaylistPageViewModel(IPopupService popupService, IQuaterioApiService quaterioApiService, IPurchaseService purchaseService, IGAnalyticsService gAnalyticsService, IAdService adService)
        {
            this.PageName = Pages.Playlist;

            // SimpleIoc's GetNewInstance gives this page its own player. The callback is wired
            // before any Init call, so item changes during a restore still reach
            // NowPlayingChanged.
            this.PlayerVM = SimpleIoc.Default.GetNewInstance<PlayerViewModel>();
            this.PlayerVM.NowPlayingChanged = () => this.NowPlayingChanged();

            this._popupService = popupService;
            this._quaterioApiService = quaterioApiService;
            this._purchaseService = purchaseService;
            this._gAnalyticsService = gAnalyticsService;
            this._adService = adService;
        }

        PlayerViewModel _PlayerVM;
        public PlayerViewModel PlayerVM
        {
            get => this._PlayerVM;
            set => this.Set(ref this._PlayerVM, value);
        }

        IEnumerable<DialogueViewModel> _Lessons;
        public IEnumerable<DialogueViewModel> Lessons
        {
            get => this._Lessons;
            set => this.Set(ref this._Lessons, value);
        }

        bool _IsProLicense;
        public bool IsProLicense
        {
            get => this._IsProLicense;
            set => this.Set(ref this._IsProLicense, value);
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // The license is read on every arrival because GetPlayer builds its DialogueViewModels
            // with it and PrepareAd skips the ad for pro users.
            this.IsProLicense = await this._purchaseService.CheckProduct(this._purchaseService.UpgradeToProProductKey);

            if (mode == NavigationModeShared.New)
            {
                // Only New builds the playlist and only Paused resumes; any other mode leaves the
                // existing player as it is.
                await this.GetPlayer();
                // The ad request is not awaited, so it cannot hold up navigation.
                this.PrepareAd().FireAndForgetSafeAsync();
            }
            else if (mode == NavigationModeShared.Paused)
            {
                await this.PlayerVM.ResumeBasedOnPlan();
            }
        }

        public override async Task OnNavigatingFrom(object parameter, NavigationModeShared mode)
        {
            if (mode == NavigationModeShared.Back)
            {
                // Back releases the player, while Paused only pauses it so it can be resumed on
                // return.
                await this.PlayerVM.UnInit();
            }
            else if (mode == NavigationModeShared.Paused)
            {
                await this.PlayerVM.PauseBasedOnPlan();
            }
        }

        async Task PrepareAd()
        {
            if (this.IsProLicense)
                return;

            await this._adService.RequestInterstitial();
        }

        /// <summary>
        /// Both cached values are read before branching. When no list is saved, the work goes to
        /// CreateNewPlaylist, which leaves the player uninitialized if the user cancels.
        /// </summary>
        async Task GetPlayer()
        {
            var mediaItemSources = new List<MediaItemSourceViewModel>();
            MediaItemSourceViewModel jumpToItem = null;

            // try get saved playlist
            var savedLessons = await this._quaterioApiService.GetCached<List<LessonDetail>>(this.playlistKey);
            var lastPlayedAudioUrl = await this._quaterioApiService.GetCached<string>(this.lastPlayedAudioUrlKey);

            if (savedLessons == null)
            {
                this._gAnalyticsService.SendEvent(Events.Playlist, Actions.Playlist.Started, Labels.Playlist.Empty, 0);
                await this.CreateNewPlaylist();
            }
            else
            {
                this._gAnalyticsService.SendEvent(Events.Playlist, Actions.Playlist.Started, Labels.Playlist.Saved, savedLessons.Count);

                // Lessons and mediaItemSources are built from the same saved list in the same
                // order, which lets NowPlayingChanged index Lessons with the player's
                // CurrentlyPlayingIndex.
                this.Lessons = savedLessons.Select(x => new DialogueViewModel(x, this.IsProLicense)).ToList();

                foreach (var item in savedLessons)
                {
                    var mediaItem = new MediaItemSourceViewModel()
                    {
                        AudioFolder = this.audioFolder,
                        AudioUrl = item.AudioUrl,
                        DisplayTitle = item.Description,
                        DisplaySubtitle = $"{item.Ordinal} - {item.Title}",
                        Ordinal = item.Ordinal
                    };

                    // The null check keeps a lesson without audio from matching when no URL was
                    // cached, since both would be null. If several items share the URL, the last
                    // of them becomes the jump target.
                    if (mediaItem.AudioUrl != null && lastPlayedAudioUrl == mediaItem.AudioUrl)
                    {
                        jumpToItem = mediaItem;
                    }

                    mediaItemSources.Add(mediaItem);
                }

                // When nothing matched, null is passed as the jump target.
                await this.PlayerVM.Init(mediaItemSources, jumpToItem?.AudioUrl);
            }
        }

        /// <summary>
        /// Shows a lesson picker and continues only when the user chooses the primary button. The
        /// chosen lessons are cached before the player is initialized and started, so the next New
        /// navigation restores them through GetPlayer.
        /// </summary>
        public async Task CreateNewPlaylist()
        {
            var mediaItemSources = new List<MediaItemSourceViewModel>();

            var lessonDetailsVM = new LessonDetailsViewModel();
            var result = await this._popupService.ShowAsync(lessonDetailsVM, this.Strings.SelectLessonsToPlay, this.Strings.Play);

            if (result != PopupResult.Primary)
                return;

            if (lessonDetailsVM.Lessons == null)
                return;

            // Example: the picker lists 5 lessons and 2 are checked. Lessons then holds 2 items,
            // the event reports 2, the cache stores 2 LessonDetail models and the player receives
            // 2 items.
            var selected = lessonDetailsVM.Lessons.Where(x => x.IsSelected).ToList();
            this.Lessons = selected;

            this._gAnalyticsService.SendEvent(Events.Playlist, Actions.Playlist.LessonItemsAdded, string.Empty, selected.Count);

            // The cache stores LessonDetail models, the same type GetPlayer reads back.
            await this._quaterioApiService.InsertIntoCache<List<LessonDetail>>(this.playlistKey, this.Lessons.Select(x => x.LessonDetail).ToList());

            foreach (var lesson in this.Lessons)
            {
                // Selection is turned off and cleared after saving, so the picked list shows as a
                // read-only playlist.
                lesson.IsSelectionEnabled = false;
                lesson.IsSelected = false;

                var mediaItemSourceVM = new MediaItemSourceViewModel()
                {
                    AudioFolder = this.audioFolder,
                    AudioUrl = lesson.LessonDetail.AudioUrl,
                    DisplayTitle = lesson.Model.Description,
                    DisplaySubtitle = $"{lesson.Model.Ordinal} - {lesson.Model.Title}",
                    Ordinal = lesson.Model.Ordinal
                };

                mediaItemSources.Add(mediaItemSourceVM);
            }

            await this.PlayerVM.Init(mediaItemSources);
            await this.PlayerVM.Play();
        }

        /// <summary>
        /// Clearing the playlist removes the cached list, so the next New navigation prompts again.
        /// The last played URL stays cached. Calling UnInit and then Init with an empty list leaves
        /// the player empty but initialized.
        /// </summary>
        public async Task ClearPlaylist()
        {
            this._gAnalyticsService.SendEvent(Events.Playlist, Actions.Playlist.Cleared);

            this.Lessons = null;

            await this._quaterioApiService.Invalidate(this.playlistKey);

            var mediaItemSources = new List<MediaItemSourceViewModel>();

            await this.PlayerVM.UnInit();
            await this.PlayerVM.Init(mediaItemSources);
        }

        /// <summary>
        /// Clears every flag and then sets the one at the player's index. The cache write is not
        /// awaited.
        /// </summary>
        void NowPlayingChanged()
        {
            if (this.Lessons == null || !this.Lessons.Any())
                return;

            foreach (var lesson in this.Lessons)
            {
                lesson.IsCurrentlyPlaying = false;
            }

            // This relies on the order of Lessons matching the order of the player's items.
            var playingLesson = this.Lessons.ElementAt(this.PlayerVM.CurrentlyPlayingIndex);

            if (playingLesson != null)
            {
                playingLesson.IsCurrentlyPlaying = true;

                this._quaterioApiService.InsertIntoCache<string>(this.lastPlayedAudioUrlKey, playingLesson.LessonDetail?.AudioUrl).FireAndForgetSafeAsync();
            }
        }


        /// <summary>
        /// The event argument is read dynamically through its Position property. The lesson's audio
        /// URL is the key JumpTo uses, the same value set as AudioUrl on each media item.
        /// </summary>
        public async Task PlayItem(object sender, object e)
        {
            int ix = ((dynamic)e).Position;

            var lesson = this.Lessons.ElementAtOrDefault(ix);

            await this.PlayerVM.JumpTo(lesson.LessonDetail.AudioUrl);
            this._gAnalyticsService.SendEvent(Events.Playlist, Actions.Playlist.ItemClicked);
        }
    }
}
