/*
 * Drives an audio player screen on top of the shared media manager instance. Init subscribes to
 * player events once, resets the bound state, and builds a playlist that uses a local path where
 * one exists and the remote URL otherwise. It then starts playback and fills in the display
 * fields. Player events for item, state and position changes update the bindable properties at the
 * bottom; state changes also run deferred jumps, rewind at the end of playback and a one-time
 * popup. Download fetches the current item and re-runs Init so the local file replaces it. UnInit
 * stops playback and unsubscribes, so a later Init subscribes again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Tools;
using MediaManager;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using Quaterio.Shared.Data;
using Quaterio.Shared.Services;
using Quaterio.Shared.Logging;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using MediaManager.Player;
using I18NPortable;
using static Quaterio.Shared.Services.Analytics;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// All playback goes through CrossMediaManager.Current, a single process-wide player, so queue,
    /// speed and notification settings made here persist beyond this view model.
    /// </summary>
    public class PlayerViewModel : VMBase
    {
        private readonly IContentService _contentService;
        private readonly IPurchaseService _purchaseService;
        private readonly IUICaller _uiCaller;
        private readonly IPopupService _popupService;
        private readonly ISettingsService _settings;
        private readonly INavigationServiceEx _navigationService;
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly ISystemService _systemService;
        private readonly IInstallService _installService;
        private readonly INotificationService _notificationService;
        /// <summary>
        /// One step size for both directions, so each StepBackward or StepForward moves the
        /// position by 3 seconds.
        /// </summary>
        private static readonly TimeSpan STEP_SIZE = TimeSpan.FromSeconds(3);
        /// <summary>
        /// Raised after Init starts playback, on every media item change, and from Reset while
        /// NowPlaying is null, so listeners must accept a null NowPlaying.
        /// </summary>
        public System.Action NowPlayingChanged;
        /// <summary>
        /// Set only when PauseBasedOnPlan actually paused a playing free user; ResumeBasedOnPlan
        /// reads it to restart playback and then clears it.
        /// </summary>
        private bool _isPausedForFreePlan;
        /// <summary>
        /// One-shot flag: ResumeBasedOnPlan arms it and the next Playing state consumes it, so the
        /// pro popup waits until audio is really playing.
        /// </summary>
        private bool _shouldShowNotificationForProLicenseUser;
        /// <summary>
        /// Pending jump target set by ScheduleJump; the Paused state handler passes it to JumpTo,
        /// which clears it on any non-null call.
        /// </summary>
        private string _jumpToRemoteUri;
        /// <summary>
        /// Prevents Init from adding the same handlers again, which would make every player event
        /// run its handler twice; UnInit clears it after unsubscribing.
        /// </summary>
        private bool _hasSubscribedToEvents;

        public string Path { get; private set; }

        public IList<MediaItemSourceViewModel> MediaItemSourceList { get; set; }

        public IList<string> PlayList { get; private set; }

        public IMediaItem NowPlaying { get; private set; }

        public bool IsProLicense { get; private set; }

        public List<float> Speeds { get; private set; }

        /// <summary>
        /// Reads the live queue index from the player on each access instead of caching it.
        /// </summary>
        public int CurrentlyPlayingIndex => CrossMediaManager.Current.Queue.CurrentIndex;

        public bool IsPaused => CrossMediaManager.Current.State == MediaPlayerState.Paused;

        public PlayerViewModel(
            IContentService contentService,
            IPurchaseService purchaseService,
            IUICaller uiCaller,
            IPopupService popupService,
            ISettingsService settings,
            INavigationServiceEx navigationService,
            IGAnalyticsService gAnalyticsService,
            ISystemService systemService,
            IInstallService installService,
            INotificationService notificationService
        )
        {
            _contentService = contentService;
            _purchaseService = purchaseService;
            _uiCaller = uiCaller;
            _popupService = popupService;
            _settings = settings;
            _navigationService = navigationService;
            _gAnalyticsService = gAnalyticsService;
            _systemService = systemService;
            _installService = installService;
            _notificationService = notificationService;

            // InitPlaybackSpeed looks up the saved speed in this list by exact float equality, so
            // a persisted speed must be one of these values.
            Speeds = new List<float>() { 0.4f, 0.6f, 0.8f, 1.0f, 1.2f, 1.4f, 1.6f, 1.8f };
            CrossMediaManager.Current.AutoPlay = false;
            CrossMediaManager.Current.StepSizeBackward = STEP_SIZE;
            CrossMediaManager.Current.StepSizeForward = STEP_SIZE;
        }

        /// <summary>
        /// Order matters: subscribe, Reset, assign the sources, build the playlist, play, jump,
        /// update display, check license, then show the tutorial. jumpToRemoteUri is matched
        /// against a source's AudioUrl, not its local path.
        /// </summary>
        public async Task Init(IList<MediaItemSourceViewModel> mediaItemSourceList, string jumpToRemoteUri = null)
        {
            if (!_hasSubscribedToEvents)
            {
                CrossMediaManager.Current.MediaItemChanged += Current_MediaItemChanged;
                CrossMediaManager.Current.StateChanged += Current_StateChanged;
                CrossMediaManager.Current.PositionChanged += Current_PositionChanged;
                _hasSubscribedToEvents = true;
            }

            // Reset clears MediaItemSourceList and PlayList, so it has to run before the new list
            // is assigned below.
            Reset();

            IsBusy = true;

            // Not awaited; loading the saved speed runs alongside playlist preparation.
            InitPlaybackSpeed().FireAndForgetSafeAsync();

            // Sets MediaItemSourceList
            MediaItemSourceList = mediaItemSourceList;

            // Sets PlayList
            PlayList = await GetPlayList();

            // On an empty playlist NowPlaying stays null, so PlayPause, Play and Pause return
            // early. GetPlayList has already set IsAudioMissing in that case.
            if(PlayList == null || !PlayList.Any())
            {
                IsBusy = false;
                return;
            }

            // Idempotent
            NowPlaying = await CrossMediaManager.Current.Play(PlayList);

            // So we can get the chapters
            NowPlayingChanged?.Invoke();

            // Jump
            if (jumpToRemoteUri != null)
            {
                // If we don't do this, Android throws 'Cannot play media. The PlayerQueue is empty or null'
                ScheduleJump(jumpToRemoteUri);
            }

            // Maps the playing item back to its source by remote URL or local path, since the
            // playlist can hold either.
            UpdateDisplayProperties(NowPlaying, GetMediaItemSource(NowPlaying));

            // IsProLicense is assigned only here, so until Init reaches this line it is false and
            // PauseBasedOnPlan treats the user as free.
            IsProLicense = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);

            IsBusy = false;

            // Shown after IsBusy is cleared, so the popup appears over a ready player.
            await ShowTutorial();
        }

        /// <summary>
        /// Skipped on a first install and once it has been shown. Pro users get a single OK button;
        /// others get BuyPro as the primary button and OK as the second. Choosing BuyPro opens the
        /// purchase page. The flag is saved whichever button is chosen.
        /// </summary>
        private async Task ShowTutorial()
        {
            if (_installService.IsFirstInstall())
            {
                return;
            }

            if (await _settings.GetPlayerTutorialShown())
            {
                return;
            }

            string primaryButtonText = IsProLicense ? Strings.Ok : Strings.BuyPro;

            string secondaryButtonText = IsProLicense ? null : Strings.Ok;

            var result = await _popupService.ShowAsync(
                Strings.AudioPlayerWelcomeContent,
                Strings.NewAudioPlayer,
                primaryButtonText,
                secondaryButtonText);

            if (result == PopupResult.Primary && !IsProLicense)
            {
                _gAnalyticsService.SendEvent(Events.PurchaseOpenedFrom, Actions.PurchaseOpenedFrom.PlayerTutorial);
                _navigationService.Navigate(Pages.Purchase);
            }

            await _settings.SetPlayerTutorialShown();
        }

        /// <summary>
        /// Only stores the target; the jump itself runs from the Paused state handler once the
        /// player has a queue.
        /// </summary>
        private void ScheduleJump(string jumpToRemoteUri)
        {
            _jumpToRemoteUri = jumpToRemoteUri;
        }

        /// <summary>
        /// Restores the persisted speed with init set to true, so this startup restore sends no
        /// speed-change analytics event. First throws if the saved value is not in Speeds.
        /// </summary>
        private async Task InitPlaybackSpeed()
        {
            float savedSpeed = await _settings.GetAudioPlaybackSpeed();

            var speedToBeSet = Speeds.First(x => x == savedSpeed);

            SetPlaybackSpeed(speedToBeSet, true);
        }

        // Always have properties ready set before new media initialization
        private void Reset()
        {
            // Every bound field goes back to its empty state so stale values from the previous
            // media never show during loading.
            AreMultipleMediaItemsExist = false;
            IsDownloaded = false;
            IsPlaying = false;
            ProgressText = "00:00/00:00";
            CurrentlyPlayingIndexText = null;
            CurrentlyPlayingTitle = null;
            IsDownloadBusy = false;
            MediaItemSourceList = null;
            PlayList = null;
            NowPlaying = null;
            // Invoked after NowPlaying is cleared, so listeners see null here.
            NowPlayingChanged?.Invoke();
            IsAudioMissing = false;

            // Re-enabled because UnInit and PauseBasedOnPlan turn the player notification off.
            CrossMediaManager.Current.Notification.Enabled = true;
        }

        /// <summary>
        /// For each source with a non-blank AudioUrl, resolves a local path and stores it on the
        /// source. The playlist gets that path if it exists, otherwise the remote URL; a source
        /// with neither is dropped. Example: sources A (downloaded), B (remote only), C (no URL)
        /// give [pathA, urlB], a count of 2 against 3, and a discrepancy event. The Path written
        /// here is what IsDownloaded and GetMediaItemSource read later.
        /// </summary>
        private async Task<IList<string>> GetPlayList()
        {
            var playList = new List<string>();

            if (MediaItemSourceList == null)
            {
                _gAnalyticsService.SendEvent("PlayerPlayListFailedToPrepare", "Empty");
                IsAudioMissing = true;
                return playList;
            }

            // Counts sources, not playable entries, so two sources where one has no audio still
            // count as multiple.
            AreMultipleMediaItemsExist = MediaItemSourceList.Count > 1;

            foreach (var item in MediaItemSourceList)
            {
                if (!string.IsNullOrWhiteSpace(item.AudioUrl))
                {
                    // A blank AudioUrl skips this lookup, so the source keeps whatever Path it
                    // already had.
                    item.Path = await _contentService.GetLocalContentPath(item.AudioUrl.SafeToUri(), item.AudioFolder);
                }

                if (item.Path == null)
                {
                    if (item.AudioUrl != null)
                    {
                        playList.Add(item.AudioUrl);
                    }
                }
                else
                {
                    playList.Add(item.Path);
                }
            }

            {
                // Ordinal of the first source, or an empty string when that first entry is null;
                // sent with every event below.
                var ordinal = string.Empty;

                if (MediaItemSourceList.FirstOrDefault() != null)
                {
                    ordinal = MediaItemSourceList.FirstOrDefault().Ordinal.ToString();
                }

                if (playList.Count == 0)
                {
                    _gAnalyticsService.SendEvent("PlayerPlayListPreparedButContainsZeroItems", ordinal);
                    IsAudioMissing = true;
                }

                if (MediaItemSourceList.Count != playList.Count)
                {
                    // Reported as playable count over source count, for example "2/3".
                    _gAnalyticsService.SendEvent("PlayerPlayListDiscrepancyFound", $"{playList.Count}/{MediaItemSourceList.Count}", ordinal);
                }

                // The ordinal is required for us to see which clips most fail
                _gAnalyticsService.SendEvent("PlayerPlayListPrepared", AreMultipleMediaItemsExist ? "Multiple": "Single", ordinal);
            }

            return playList;
        }

        /// <summary>
        /// PlayPause, Pause and Play do nothing until a playlist has started, that is while
        /// NowPlaying is null.
        /// </summary>
        public async Task PlayPause()
        {
            if (NowPlaying == null)
            {
                return;
            }

            await CrossMediaManager.Current.PlayPause();

            _gAnalyticsService.SendEvent("PlayerPlayPause", NowPlaying?.MediaUri, "");
        }

        public async Task Pause()
        {
            if (NowPlaying == null)
            {
                return;
            }

            await CrossMediaManager.Current.Pause();

            _gAnalyticsService.SendEvent("PlayerPause", NowPlaying?.MediaUri, "");
        }

        public async Task Play()
        {
            if (NowPlaying == null)
            {
                return;
            }

            await CrossMediaManager.Current.Play();

            _gAnalyticsService.SendEvent("PlayerPlay", NowPlaying?.MediaUri, "");
        }

        /// <summary>
        /// Unlike the methods above, the step, skip and seek methods call the player without
        /// checking NowPlaying; the analytics call tolerates null through the null-conditional.
        /// </summary>
        public void StepBackward()
        {
            CrossMediaManager.Current.StepBackward();

            _gAnalyticsService.SendEvent("PlayerStepBackward", NowPlaying?.MediaUri, "");
        }

        public void PlayPrevious()
        {
            CrossMediaManager.Current.PlayPrevious();

            _gAnalyticsService.SendEvent("PlayerPlayPrevious", NowPlaying?.MediaUri, "");
        }

        public void PlayNext()
        {
            CrossMediaManager.Current.PlayNext();

            _gAnalyticsService.SendEvent("PlayerPlayNext", NowPlaying?.MediaUri, "");
        }

        /// <summary>
        /// progress is in milliseconds, the same unit as Progress, so a value such as 90000 seeks
        /// to 1:30.
        /// </summary>
        public void SeekTo(double progress)
        {
            CrossMediaManager.Current.SeekTo(TimeSpan.FromMilliseconds(progress));

            _gAnalyticsService.SendEvent("PlayerSeekTo", NowPlaying?.MediaUri, "");
        }

        /// <summary>
        /// Clears the pending jump before looking up the source, so an unmatched URI is not retried
        /// on the next pause. A null argument returns at once, which is the usual case when the
        /// Paused handler has nothing scheduled.
        /// </summary>
        public async Task JumpTo(string remoteUri)
        {
            if (remoteUri == null)
            {
                return;
            }

            var item = MediaItemSourceList.FirstOrDefault(x => x.AudioUrl == remoteUri);
            _jumpToRemoteUri = null;

            if (item == null)
            {
                return;
            }

            var indexOfPlaylistItem = 0;

            // Searches the playlist with the key GetPlayList used for this source: the local path
            // when downloaded, otherwise the remote URL.
            if (item.IsDownloaded)
            {
                indexOfPlaylistItem = PlayList.IndexOf(item.Path);
            }
            else
            {
                indexOfPlaylistItem = PlayList.IndexOf(item.AudioUrl);
            }

            // Skips a URI not found in the playlist (-1) and the item already current, so a pause
            // on the target item does not restart it.
            if (indexOfPlaylistItem >= 0 && CrossMediaManager.Current.Queue.CurrentIndex != indexOfPlaylistItem)
            {
                await CrossMediaManager.Current.PlayQueueItem(indexOfPlaylistItem);

                _gAnalyticsService.SendEvent("PlayerJumpTo", remoteUri, item.IsDownloaded ? "Downloaded" : "Remote", indexOfPlaylistItem);
            }
        }

        /// <summary>
        /// If the current item is already downloaded, this only shows a notice. Otherwise it
        /// downloads the content, and on success re-runs Init with the item's AudioUrl as the jump
        /// target. The rebuilt playlist then uses the local file and playback returns to the same
        /// item.
        /// </summary>
        public async Task Download()
        {
            if (IsDownloaded)
            {
                Downloaded();
                return;
            }

            var mediaItemSource = GetMediaItemSource(NowPlaying);

            if (mediaItemSource == null)
            {
                return;
            }

            _popupService.ShowNotification(Strings.DownloadStarted);

            _gAnalyticsService.SendEvent("PlayerDownload", "Started");

            IsDownloadBusy = true;

            // Path holds the last downloaded file; null marks a failed download.
            Path = await _contentService.GetContent(mediaItemSource.AudioUrl.SafeToUri(), mediaItemSource.AudioFolder);

            if (Path != null)
            {
                // Currently playing audio gets replaced with its downloaded counterpart
                await Init(MediaItemSourceList, mediaItemSource.AudioUrl);
                // Toggles playback once Init has rebuilt the queue around the local file.
                await PlayPause();

                _gAnalyticsService.SendEvent("PlayerDownload", "Succeeded");
            }
            else
            {
                _popupService.ShowNotification(Strings.DownloadFailed);

                _gAnalyticsService.SendEvent("PlayerDownload", "Failed", mediaItemSource.AudioUrl);
            }

            // Runs on both branches; on success Init's Reset has already cleared the flag too.
            IsDownloadBusy = false;
        }

        public void Downloaded()
        {
            _popupService.ShowNotification(Strings.AlreadyDownloaded);
            _gAnalyticsService.SendEvent("PlayerDownload", "AlreadyDownloaded");
        }

        /// <summary>
        /// Resets state before stopping the player. It then turns off the player notification,
        /// detaches all three handlers and removes every notification through the notification
        /// service.
        /// </summary>
        public async Task UnInit()
        {
            Reset();

            await CrossMediaManager.Current.Stop();

            CrossMediaManager.Current.Notification.Enabled = false;

            CrossMediaManager.Current.MediaItemChanged -= Current_MediaItemChanged;
            CrossMediaManager.Current.StateChanged -= Current_StateChanged;
            CrossMediaManager.Current.PositionChanged -= Current_PositionChanged;

            // This affects being called multiple times
            _hasSubscribedToEvents = false;

            CleanupNotifications();
        }

        private void CleanupNotifications()
        {
            _notificationService.RemoveAllNotifications();
        }

        /// <summary>
        /// Applies the speed to the player, updates the bound values and saves the setting without
        /// waiting for it; 1.2f gives "1.2x". init suppresses the analytics event so restoring a
        /// saved speed is not counted as a user change.
        /// </summary>
        public void SetPlaybackSpeed(float speed, bool init = false)
        {
            CrossMediaManager.Current.Speed = speed;

            SelectedSpeed = speed;

            SelectedSpeedText = $"{SelectedSpeed}x";

            _settings.SetAudioPlaybackSpeed(speed).FireAndForgetSafeAsync();

            if (!init)
            {
                _gAnalyticsService.SendEvent("PlayerPlaybackSpeedChanged", speed.ToString());
            }
        }

        private void UpdateDisplayProperties(IMediaItem item, MediaItemSourceViewModel source)
        {
            // Both are null when nothing is playing or the item has no matching source, and the
            // display keeps its previous values.
            if (item == null || source == null)
            {
                return;
            }

            // This doesn't work if called after the init for some reason
            item.DisplayTitle = source.DisplayTitle;
            item.DisplayImageUri = source.AlbumImageUri;
            item.DisplaySubtitle = source.DisplaySubtitle;

            // With no image on the item, the fallback album image is written to the queue's
            // current item, and its IsMetadataExtracted flag is cleared.
            if (item.Image == null)
            {
                // Show the default fallback image
                CrossMediaManager.Current.Queue.Current.IsMetadataExtracted = false;
                CrossMediaManager.Current.Queue.Current.AlbumImageUri = "https://media.example/other/app_icon.png";
            }

            // One-based position in the playlist: the first of three items gives "1/3". An item
            // missing from the playlist gives IndexOf -1, so "0/3".
            CurrentlyPlayingIndexText = $"{PlayList.IndexOf(item.MediaUri) + 1}/{PlayList.Count}";
            CurrentlyPlayingTitle = item.DisplaySubtitle;
            // True when GetPlayList resolved a local path for this source.
            IsDownloaded = source.Path != null;
        }

        private MediaItemSourceViewModel GetMediaItemSource(IMediaItem mediaItem)
        {
            if (MediaItemSourceList == null || mediaItem == null)
            {
                return null;
            }

            // Matches either key because playlist entries are local paths for downloaded items and
            // remote URLs for the rest.
            return MediaItemSourceList.FirstOrDefault(x => x.AudioUrl == mediaItem.MediaUri || x.Path == mediaItem.MediaUri);
        }

        private void Current_MediaItemChanged(object sender, MediaItemEventArgs e)
        {
            // Takes the new item from the event and refreshes the display before notifying
            // listeners, so they read updated properties.
            NowPlaying = e.MediaItem;

            UpdateDisplayProperties(NowPlaying, GetMediaItemSource(NowPlaying));

            NowPlayingChanged?.Invoke();
        }

        private void Current_StateChanged(object sender, StateChangedEventArgs e)
        {
            // Buffering is the only state that sets IsBusy; all others clear it. Loading leaves
            // IsPlaying unchanged.
            switch (e.State)
            {
                // Not sure how we can reach this state
                // possibly when there's an interruption to player
                case MediaPlayerState.Stopped:
                    IsPlaying = false;
                    IsBusy = false;
                    break;
                case MediaPlayerState.Loading:
                    IsBusy = false;
                    break;
                case MediaPlayerState.Buffering:
                    IsBusy = true;
                    break;
                case MediaPlayerState.Playing:
                    IsPlaying = true;
                    IsBusy = false;

                    if (_shouldShowNotificationForProLicenseUser)
                    {
                        _shouldShowNotificationForProLicenseUser = false;

                        // The popup is started through the UI caller because state events may not
                        // arrive on the UI thread.
                        _uiCaller.Run(() =>
                        {
                            ShowNotificationForProLicenseUser().FireAndForgetSafeAsync();
                        });
                    }
                    break;
                case MediaPlayerState.Paused:
                    IsPlaying = false;
                    IsBusy = false;

                    // The deferred jump from Init runs here, once the player has reached Paused
                    // with a populated queue.
                    JumpTo(_jumpToRemoteUri).FireAndForgetSafeAsync();

                    // if playing mode is not repeat one or repeat all i.e. repeat none
                    // set position to beginning and pause on end of playback
                    SeekToStartWhenPausedAtEnd();
                    break;
                // Is there any difference between this and Stopped?
                case MediaPlayerState.Failed:
                    IsPlaying = false;
                    IsBusy = false;
                    break;
            }
        }

        private void Current_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // Position and duration are stored as whole milliseconds, matching the unit SeekTo
            // expects.
            var progress = e.Position.TotalMilliseconds;

            var duration = CrossMediaManager.Current.Duration.TotalMilliseconds;

            // Without this Elapsed and remaining time are always 00:00
            Progress = (int)progress;

            Duration = (int)duration;

            _uiCaller.Run(() =>
            {
                // The "mm\\:ss" format keeps only the minutes and seconds components, so 65
                // minutes 30 seconds shows as "05:30".
                ProgressText = e.Position.ToString("mm\\:ss") + "/" + CrossMediaManager.Current.Duration.ToString("mm\\:ss");
            });
        }

        /// <summary>
        /// Acts only with repeat off and when the position has reached the duration. It seeks to
        /// zero and pauses, so the next play starts from the beginning. Its SeekTo call also sends
        /// a seek analytics event.
        /// </summary>
        private void SeekToStartWhenPausedAtEnd()
        {
            if (CrossMediaManager.Current.RepeatMode != RepeatMode.Off)
            {
                return;
            }

            if (CrossMediaManager.Current.Duration <= CrossMediaManager.Current.Position)
            {
                SeekTo(0);
                CrossMediaManager.Current.Pause();
            }
        }

        /// <summary>
        /// Turns the player notification back on. If PauseBasedOnPlan paused a free user, it
        /// restarts playback on the UI thread, clears the flag and shows the paused notice. For a
        /// pro user who has not seen the pro popup, it arms that popup for the next Playing state.
        /// </summary>
        public async Task ResumeBasedOnPlan()
        {
            CrossMediaManager.Current.Notification.Enabled = true;

            if (_isPausedForFreePlan)
            {
                await _uiCaller.RunAsync(() =>
                {
                    Play().FireAndForgetSafeAsync();
                });

                _isPausedForFreePlan = false;

                await ShowPlayerPausedNotification();
            }

            var playerResumedAfterAppResumedOnProPlanNotificationShown = await _settings.GetPlayerResumedAfterAppResumedOnProPlanNotificationShown();
            if (!playerResumedAfterAppResumedOnProPlanNotificationShown && IsProLicense)
            {
                _shouldShowNotificationForProLicenseUser = true;
            }
        }

        /// <summary>
        /// The shown flag is saved before the popup appears, so it is recorded even if the popup is
        /// dismissed or the review page fails to open.
        /// </summary>
        private async Task ShowNotificationForProLicenseUser()
        {
            await _settings.SetPlayerResumedAfterAppResumedOnProPlanNotificationShown();

            var result = await _popupService.ShowAsync(
                Strings.NotificationForProLicenseUserContent,
                Strings.Congratulations,
                Strings.ReviewInStore,
                Strings.Close);

            if (result == PopupResult.Primary)
            {
                _gAnalyticsService.SendEvent("PlayerResumedAfterAppResumedOnProPlan", "Review");

                await _systemService.LaunchKnown(SystemActivity.StoreReviewApp);
            }
            else
            {
                _gAnalyticsService.SendEvent("PlayerResumedAfterAppResumedOnProPlan", "Close");
            }
        }

        /// <summary>
        /// For a free user it turns off the player notification and pauses only if audio was
        /// playing, so resuming restarts only what was interrupted. Pro users keep playing and only
        /// an analytics event is sent.
        /// </summary>
        public async Task PauseBasedOnPlan()
        {
            if (!IsProLicense)
            {
                CrossMediaManager.Current.Notification.Enabled = false;

                if (IsPlaying)
                {
                    await Pause();

                    _isPausedForFreePlan = true;

                    _gAnalyticsService.SendEvent("PlayerPauseBasedOnPlan", "Free", IsPlaying ? "Playing" : "Paused");
                }
            }
            else
            {
                _gAnalyticsService.SendEvent("PlayerPauseBasedOnPlan", "Pro", IsPlaying ? "Playing" : "Paused");
            }
        }

        /// <summary>
        /// While the sleep setting is on, only a short notice is shown. Otherwise an upgrade dialog
        /// appears: Upgrade opens the purchase page, and any other result turns sleep on for seven
        /// days.
        /// </summary>
        private async Task ShowPlayerPausedNotification()
        {
            if (await _settings.GetPlayerPausedSleep())
            {
                _gAnalyticsService.SendEvent("PlayerResumedAfterAppResumedOnFreePlan", "Resumed");

                _popupService.ShowNotification(
                    Strings.PlayerPausedNotification
                );
            }
            else
            {
                _gAnalyticsService.SendEvent("PlayerResumedAfterAppResumedOnFreePlan", "NotificationShown");

                var result = await _popupService.ShowAsync(
                    Strings.DoYouWantToEnablePlaybackInTheBackgroundContent,
                    Strings.PlaybackPaused,
                    Strings.Upgrade,
                    Strings.NotNow
                    );
                if (result == PopupResult.Primary)
                {
                    _gAnalyticsService.SendEvent("PlayerResumedAfterAppResumedOnFreePlan", "Purchase");
                    _gAnalyticsService.SendEvent(Events.PurchaseOpenedFrom, Actions.PurchaseOpenedFrom.PlayerAfterResumed);

                    _navigationService.Navigate(Pages.Purchase);
                }
                else
                {
                    _gAnalyticsService.SendEvent("PlayerResumedAfterAppResumedOnFreePlan", "Sleep");

                    await _settings.SetPlayerPausedSleep(true, expiration: TimeSpan.FromDays(7));
                }
            }
        }

        #region Player Properties
        /// <summary>
        /// Bindable state for the view; each setter goes through the base class Set.
        /// </summary>
        private float _SelectedSpeed;
        public float SelectedSpeed
        {
            get { return _SelectedSpeed; }
            set { Set(ref _SelectedSpeed, value); }
        }

        private string _SelectedSpeedText;
        public string SelectedSpeedText
        {
            get { return _SelectedSpeedText; }
            set { Set(ref _SelectedSpeedText, value); }
        }

        /// <summary>
        /// Current position in whole milliseconds, set on every position change.
        /// </summary>
        private int _Progress;
        public int Progress
        {
            get { return _Progress; }
            set { Set(ref _Progress, value); }
        }

        /// <summary>
        /// Track duration in whole milliseconds, read from the player on every position change.
        /// </summary>
        private int _Duration;
        public int Duration
        {
            get { return _Duration; }
            set { Set(ref _Duration, value); }
        }

        private bool _IsPlaying;
        public bool IsPlaying
        {
            get { return _IsPlaying; }
            set { Set(ref _IsPlaying, value); }
        }

        private bool _IsDownloaded;
        public bool IsDownloaded
        {
            get { return _IsDownloaded; }
            set { Set(ref _IsDownloaded, value); }
        }

        private string _ProgressText;
        public string ProgressText
        {
            get { return _ProgressText; }
            set { Set(ref _ProgressText, value); }
        }

        private string _CurrentlyPlayingIndexText;
        public string CurrentlyPlayingIndexText
        {
            get { return _CurrentlyPlayingIndexText; }
            set { Set(ref _CurrentlyPlayingIndexText, value); }
        }

        private string _CurrentlyPlayingTitle;
        public string CurrentlyPlayingTitle
        {
            get { return _CurrentlyPlayingTitle; }
            set { Set(ref _CurrentlyPlayingTitle, value); }
        }

        private bool _IsDownloadBusy;
        public bool IsDownloadBusy
        {
            get { return _IsDownloadBusy; }
            set { Set(ref _IsDownloadBusy, value); }
        }

        private bool _AreMultipleMediaItemsExist;
        public bool AreMultipleMediaItemsExist
        {
            get { return _AreMultipleMediaItemsExist; }
            set { Set(ref _AreMultipleMediaItemsExist, value); }
        }

        /// <summary>
        /// Set by GetPlayList when there are no sources or no playable entries; cleared by Reset.
        /// </summary>
        private bool _IsAudioMissing;
        public bool IsAudioMissing
        {
            get { return _IsAudioMissing; }
            set { Set(ref _IsAudioMissing, value); }
        }
        #endregion
    }
}
