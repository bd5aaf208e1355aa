/*
 * Contract for app settings: a generic key-based store with optional expiration and invalidation,
 * plus typed getters and setters for message appearance, playback, translation, reminders,
 * free-use counters and language. Colors are System.Drawing.Color values; Initialize takes one and
 * AccentColor exposes one. LanguagesRefreshed is an event declared beside
 * RefreshLanguageDisplayNames and SupportedLanguages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    /// <summary>
    /// Ordered Low to High with explicit values 0 to 2, so Low is the enum default.
    /// </summary>
    public enum VideoQuality
    {
        Low = 0,
        Medium = 1,
        High = 2
    }

    public interface ISettingsService
    {
        Color AccentColor { get; }
        string SnoozeAdMessageKey { get; }

        List<SupportedLanguage> SupportedLanguages { get; }

        event EventHandler LanguagesRefreshed;

        void Initialize(Color color);

        Task<T> Get<T>(string key);

        /// <summary>
        /// Get has two overloads; this one takes a fallback value, the other only the key.
        /// </summary>
        Task<T> Get<T>(string key, T defaultValue);

        Task Save<T>(string key, T value);

        /// <summary>
        /// This overload adds a TimeSpan expiration to the stored value; SetPlayerPausedSleep also
        /// accepts an optional expiration.
        /// </summary>
        Task Save<T>(string key, T value, TimeSpan expiration);

        Task Invalidate(string key);

        Task<Color> GetMessageBubbleColor();

        Task<Color> GetMessageForegroundColor();

        Task<double> GetMessageFontSize();

        Task<string> GetTranslateTargetLanguageCode();

        Task<bool> GetIsAudioLoop();

        Task SetMessageBubbleColor(Color color);

        Task SetMessageForegroundColor(Color color);

        Task SetMessageFontSize(double fontSize);

        Task SetTranslateTargetLanguageCode(string languageCode);
        Task SetIsAudioLoop(bool isAudioLoop);

        Task<bool> GetIsRunningUnderLockScreenEnabled();
        Task SetIsRunningUnderLockScreenEnabled(bool isRunningEnabled);

        /// <summary>
        /// Free-use counters are a getter and setter pair over an int count left.
        /// </summary>
        Task<int> GetFreeVocabPronunciationCountLeft();
        Task SetFreeVocabPronunciationCountLeft(int countLeft);

        Task<int> GetFreeVoiceRecordingCountLeft();
        Task SetFreeVoiceRecordingCountLeft(int countLeft);

        Task<bool> GetIsAutoScrollEnabled();
        Task SetIsAutoScrollEnabled(bool isAutoScrollEnabled);

        Task<VideoQuality> GetVideoQuality();
        Task SetVideoQuality(VideoQuality videoQuality);

        Task<bool> GetIsNativePlayerPreferred();
        Task SetIsNativePlayerPreferred(bool isNativePlayerPreferred);

        Task<Reminder> GetReminderInUse();
        Task SetReminderInUse(Reminder reminder);

        Task<float> GetAudioPlaybackSpeed();
        Task SetAudioPlaybackSpeed(float speed);

        Task<bool> GetPlayerPausedSleep();
        /// <summary>
        /// expiration is nullable and defaults to null.
        /// </summary>
        Task SetPlayerPausedSleep(bool sleep, TimeSpan? expiration = null);

        Task<bool> GetPlayerResumedAfterAppResumedOnProPlanNotificationShown();
        /// <summary>
        /// These one-way flags have setters that take no value, unlike the other setters here.
        /// </summary>
        Task SetPlayerResumedAfterAppResumedOnProPlanNotificationShown();

        Task<bool> GetPlayerTutorialShown();
        Task SetPlayerTutorialShown();

        Task<SupportedLanguage> GetLanguage();

        Task SetLanguage(SupportedLanguage language);

        void RefreshLanguageDisplayNames();
    }
}
