/*
 * Persists app preferences as keyed objects in Akavache's per-user cache and exposes a typed
 * getter and setter for each preference. Each key is the name of a protected property, taken
 * through nameof, and every getter supplies its own default, which GetOrFetchObject stores the
 * first time a missing key is read. The constructor must register the application name before it
 * takes the UserAccount cache and builds the language list. Initialize then supplies the accent
 * colour that the bubble colour falls back to. Saving a language rebuilds the language list and
 * raises LanguagesRefreshed.
 */
using Akavache;
using Quaterio.Shared.Strings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Stays Color.Empty until Initialize runs. GetMessageBubbleColor uses it both as the
        /// default it stores and as the fallback it returns.
        /// </summary>
        public Color AccentColor { get; private set; }

        public event EventHandler LanguagesRefreshed;

        private IBlobCache cache = default(IBlobCache);

        public SettingsService()
        {
            // Akavache needs its application name set before any cache is touched, so this call
            // must come before the UserAccount read below.
            Akavache.Registrations.Start("Quaterio");
            this.cache = BlobCache.UserAccount;

            // The list is built here and again on every RefreshLanguageDisplayNames. GetLanguage
            // relies on it holding an entry whose Parent is "en".
            SupportedLanguages = GetSupportedLanguages();
        }

        /// <summary>
        /// Call this before the first GetMessageBubbleColor. Otherwise Color.Empty is passed as the
        /// default and can end up cached.
        /// </summary>
        public void Initialize(Color accentColor)
        {
            AccentColor = accentColor;
        }

        /// <summary>
        /// These public static names are not the keys the colour getters use. Those getters read
        /// and write the V2 keys below.
        /// </summary>
        public static string MessageBubbleColor => nameof(MessageBubbleColor);

        public static string MessageForegroundColor => nameof(MessageForegroundColor);

        public List<SupportedLanguage> SupportedLanguages { get; private set; }

        /// <summary>
        /// Each key string equals its property name. Renaming a property therefore changes its key,
        /// and values already stored under the old name are no longer read.
        /// </summary>
        protected string TranslateTargetLanguageCode => nameof(TranslateTargetLanguageCode);
        protected string MessageBubbleColorV2 => nameof(MessageBubbleColorV2);
        protected string MessageForegroundColorV2 => nameof(MessageForegroundColorV2);
        protected string MessageFontSize => nameof(MessageFontSize);
        protected string IsAudioLoop => nameof(IsAudioLoop);
        protected string IsRunningUnderLockScreenEnabled => nameof(IsRunningUnderLockScreenEnabled);
        protected string FreeVocabPronunciationCountLeft => nameof(FreeVocabPronunciationCountLeft);
        protected string FreeVoiceRecordingCountLeft => nameof(FreeVoiceRecordingCountLeft);
        protected string IsAutoScrollEnabled => nameof(IsAutoScrollEnabled);
        protected string VideoQuality => nameof(VideoQuality);
        protected string IsNativePlayerPreferred => nameof(IsNativePlayerPreferred);
        protected string ReminderInUse => nameof(ReminderInUse);
        protected string AudioPlaybackSpeed => nameof(AudioPlaybackSpeed);
        protected string PlayerPausedSleep => nameof(PlayerPausedSleep);
        protected string PlayerResumedAfterAppResumedOnProPlanNotificationShown => nameof(PlayerResumedAfterAppResumedOnProPlanNotificationShown);
        protected string PlayerTutorialShown => nameof(PlayerTutorialShown);
        public string SnoozeAdMessageKey => nameof(SnoozeAdMessageKey);


        protected string Language => nameof(Language);

        /// <summary>
        /// GetOrFetchObject returns the cached object for the key, or runs the fetch, caches its
        /// result and returns it. Here the fetched value is default(T), which is 0 for int and null
        /// for reference types.
        /// </summary>
        public async Task<T> Get<T>(string key) =>
            await cache.GetOrFetchObject(key, async () => await GetDefault<T>());

        /// <summary>
        /// The fetched default is written to the cache. A later change to a getter's default
        /// therefore has no effect on keys that have already been read once.
        /// </summary>
        public async Task<T> Get<T>(string key, T defaultValue) =>
            await cache.GetOrFetchObject(key, async () => await GetDefault(defaultValue));

        public async Task Save<T>(string key, T value) =>
            await cache.InsertObject(key, value);

        /// <summary>
        /// The entry lapses after the given span. Once it has lapsed, reads fall back to the
        /// getter's default and store that default again.
        /// </summary>
        public async Task Save<T>(string key, T value, TimeSpan expiration) =>
            await cache.InsertObject(key, value, expiration);

        /// <summary>
        /// Drops the key, so the next Get fetches and stores the default again.
        /// </summary>
        public async Task Invalidate(string key) =>
            await cache.Invalidate(key);

        /// <summary>
        /// Both overloads wrap a value in a completed task so it fits the async fetch delegate of
        /// GetOrFetchObject.
        /// </summary>
        private async Task<T> GetDefault<T>(T defaultValue) => defaultValue;

        private async Task<T> GetDefault<T>() => default;

        /// <summary>
        /// T is given explicitly because a null default cannot be inferred. An unset code comes
        /// back as null.
        /// </summary>
        public async Task<string> GetTranslateTargetLanguageCode() => await Get<string>(TranslateTargetLanguageCode, null);

        public async Task SetTranslateTargetLanguageCode(string languageCode) => await Save(TranslateTargetLanguageCode, languageCode);

        public async Task<Color> GetMessageBubbleColor()
        {
            var color = await Get(MessageBubbleColorV2, AccentColor);
            // If Color.Empty was stored, for instance as the cached default from a read before
            // Initialize, the current accent colour is returned instead. An unset bubble colour
            // therefore follows the accent.
            if (color == Color.Empty)
                return AccentColor;
            return color;
        }

        public async Task SetMessageBubbleColor(Color color) => await Save(MessageBubbleColorV2, color);

        public async Task<double> GetMessageFontSize() => await Get(MessageFontSize, 16d);

        public async Task SetMessageFontSize(double fontSize) => await Save(MessageFontSize, fontSize);

        public async Task<bool> GetIsAudioLoop() => await Get(IsAudioLoop, false);

        public async Task SetIsAudioLoop(bool isAudioLoop) => await Save(IsAudioLoop, isAudioLoop);

        public async Task<bool> GetIsRunningUnderLockScreenEnabled() => await Get(IsRunningUnderLockScreenEnabled, false);

        public async Task SetIsRunningUnderLockScreenEnabled(bool isRunningEnabled) => await Save(IsRunningUnderLockScreenEnabled, isRunningEnabled);

        /// <summary>
        /// An unread counter starts at 20 and is cached as 20 on its first read.
        /// </summary>
        public async Task<int> GetFreeVocabPronunciationCountLeft() => await Get(FreeVocabPronunciationCountLeft, 20);

        public async Task SetFreeVocabPronunciationCountLeft(int countLeft) => await Save(FreeVocabPronunciationCountLeft, countLeft);

        public async Task<int> GetFreeVoiceRecordingCountLeft() => await Get(FreeVoiceRecordingCountLeft, 20);

        public async Task SetFreeVoiceRecordingCountLeft(int countLeft) => await Save(FreeVoiceRecordingCountLeft, countLeft);

        public async Task<Color> GetMessageForegroundColor()
        {
            // Uses the same Empty guard as the bubble colour, with white as both the default and
            // the fallback.
            var color = await Get(MessageForegroundColorV2, Color.White);
            if (color == Color.Empty)
                return Color.White;
            return color;
        }

        public async Task SetMessageForegroundColor(Color color) => await Save(MessageForegroundColorV2, color);

        public async Task<bool> GetIsAutoScrollEnabled() => await Get(IsAutoScrollEnabled, false);

        public async Task SetIsAutoScrollEnabled(bool isAutoScrollEnabled) => await Save(IsAutoScrollEnabled, isAutoScrollEnabled);

        /// <summary>
        /// The enum type and this key property share the name VideoQuality, so the Services. prefix
        /// is what selects the enum's Low member.
        /// </summary>
        public async Task<VideoQuality> GetVideoQuality() => await Get(VideoQuality, defaultValue: Services.VideoQuality.Low);

        public async Task SetVideoQuality(VideoQuality videoQuality) => await Save(VideoQuality, videoQuality);

        public async Task<bool> GetIsNativePlayerPreferred() => await Get(IsNativePlayerPreferred, true);

        public async Task SetIsNativePlayerPreferred(bool isNativePlayerPreferred) => await Save(IsNativePlayerPreferred, isNativePlayerPreferred);

        public async Task<Reminder> GetReminderInUse() => await Get<Reminder>(ReminderInUse, null);

        public async Task SetReminderInUse(Reminder reminder) => await Save(ReminderInUse, reminder);

        public async Task<float> GetAudioPlaybackSpeed() => await Get(AudioPlaybackSpeed, 1f);

        public async Task SetAudioPlaybackSpeed(float speed) => await Save(AudioPlaybackSpeed, speed);

        public async Task<bool> GetPlayerPausedSleep() => await Get(PlayerPausedSleep, false);

        public async Task SetPlayerPausedSleep(bool sleep, TimeSpan? expiration = default)
        {
            // A null expiration stores the flag with no expiry. Otherwise the flag lapses after
            // the span, and GetPlayerPausedSleep then returns false again.
            if (expiration == null)
                await Save(PlayerPausedSleep, sleep);
            else
                await Save(PlayerPausedSleep, sleep, (TimeSpan)expiration);
        }

        public async Task<bool> GetPlayerResumedAfterAppResumedOnProPlanNotificationShown() => await Get(PlayerResumedAfterAppResumedOnProPlanNotificationShown, false);

        /// <summary>
        /// Takes no argument and only ever stores true, the same as SetPlayerTutorialShown.
        /// </summary>
        public async Task SetPlayerResumedAfterAppResumedOnProPlanNotificationShown() => await Save(PlayerResumedAfterAppResumedOnProPlanNotificationShown, true);

        public async Task<bool> GetPlayerTutorialShown() => await Get(PlayerTutorialShown, false);

        public async Task SetPlayerTutorialShown() => await Save(PlayerTutorialShown, true);

        /// <summary>
        /// The default is chosen from the current list on every call. First throws if no entry has
        /// Parent "en", and the built-in list always includes one.
        /// </summary>
        public async Task<SupportedLanguage> GetLanguage() => await Get(Language, SupportedLanguages.First(x => x.Parent == "en"));

        public async Task SetLanguage(SupportedLanguage language)
        {
            // The language is saved before the refresh, so LanguagesRefreshed handlers that call
            // GetLanguage see the new choice.
            await Save(Language, language);
            RefreshLanguageDisplayNames();
        }

        /// <summary>
        /// Rebuilds the list so DisplayName values are read again from QuaterioStrings, then raises
        /// LanguagesRefreshed with null event args.
        /// </summary>
        public void RefreshLanguageDisplayNames()
        {
            SupportedLanguages = GetSupportedLanguages();
            LanguagesRefreshed?.Invoke(this, null);
        }

        /// <summary>
        /// Returns a fresh list on each call, so each DisplayName is read from QuaterioStrings at
        /// that moment. SupportedLanguage.Equals compares only Locale, so a saved language still
        /// matches its entry in a rebuilt list.
        /// </summary>
        private List<SupportedLanguage> GetSupportedLanguages()
        {
            return new List<SupportedLanguage>
            {
                new SupportedLanguage {
                    Locale = "en-US",
                    Parent = "en",
                    DisplayName = QuaterioStrings.English,
                },
                new SupportedLanguage {
                    Locale = "hu-HU",
                    Parent = "hu",
                    DisplayName = QuaterioStrings.Hungarian,
                },
                new SupportedLanguage {
                    Locale = "ja-JP",
                    Parent = "ja",
                    DisplayName = QuaterioStrings.Japanese,
                }
            };
        }
    }
}
