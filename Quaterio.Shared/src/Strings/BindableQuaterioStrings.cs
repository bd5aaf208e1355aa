/*
 * Exposes the app's localized texts as get-only instance properties that data bindings can read,
 * and refreshes them when the language changes. Each getter forwards to the static member of
 * QuaterioStrings with the same name, so what a view shows depends only on what that member yields
 * when the binding reads it. The locale itself is handled by StringsBase. Initialize sets up
 * I18N.Current with an en-US fallback and the Strings resources folder of the assembly that
 * defines StringsBase, and then assigns the starting locale. SetLocale writes the shared locale
 * and raises LocaleChanged, and this class's override then raises one PropertyChanged with an
 * empty name so bound views re-read their texts. StringsBase.GetString is a separate by-key lookup
 * that returns null for a null key.
 */
using System.ComponentModel;

namespace Quaterio.Shared.Strings
{
    /// <summary>
    /// Each string is a get-only property that reads QuaterioStrings on every access and caches
    /// nothing, so a binding gets whatever QuaterioStrings returns at the moment it reads. No
    /// property raises its own change notification. The empty-name event from TriggerUpdateBindings
    /// is the only way bound text gets refreshed.
    /// </summary>
    public class BindableQuaterioStrings : StringsBase, INotifyPropertyChanged
    {
        /// <summary>
        /// This stays null until a binding subscribes. It is only ever raised with an empty
        /// property name, never for a single property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An instance holds no strings, only its own PropertyChanged subscribers. The locale set
        /// by SetLocale lives in I18N.Current and is process-wide, but only this instance's
        /// subscribers are notified. A screen bound to another instance keeps its old text until
        /// that instance's TriggerUpdateBindings runs.
        /// </summary>
        public BindableQuaterioStrings() { }

        /// <summary>
        /// This is public so that code changing the locale another way can still refresh bound
        /// screens. StringsBase.Initialize and a direct assignment to I18N.Current.Locale both
        /// change the locale without raising this event.
        /// </summary>
        public void TriggerUpdateBindings()
        {
            // An empty property name tells binding engines that every property changed. This one
            // event makes them re-read all the properties below, instead of raising one event per
            // string. A newly added property needs no notification code of its own.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Order matters here. The base call switches the shared locale and raises LocaleChanged
        /// first, and only after that are bindings told to re-read. If the notification came before
        /// base.SetLocale, screens would pull the old language's text again. LocaleChanged handlers
        /// therefore always run before bound screens refresh.
        /// </summary>
        public override void SetLocale(string locale)
        {
            // This runs first so that I18N.Current.Locale already holds the new value when
            // anything reacts. The base assigns the locale and then invokes LocaleChanged
            // synchronously, so each LocaleChanged handler has finished before control comes back
            // here. If the assignment or a handler throws, the exception leaves SetLocale at this
            // line and the refresh below never runs. Bound screens then keep the earlier text even
            // though the shared locale may already be switched. Passing the locale that is already
            // current is not filtered out, and both events still fire.
            base.SetLocale(locale);
            // The refresh is raised synchronously on the thread that called SetLocale, so binding
            // handlers have re-read their properties before SetLocale returns. With no subscriber,
            // the null-conditional invoke inside TriggerUpdateBindings does nothing, so SetLocale
            // also works on an instance that no view is bound to. The event field is read once by
            // that operator, so a handler removed between the check and the call cannot cause a
            // null reference.
            TriggerUpdateBindings();
        }

        /// <summary>
        /// Every property below follows this pattern. Its name matches the QuaterioStrings member it
        /// returns. Bindings that name it in a path string find it by that exact name, and the
        /// compiler does not check those paths, so renaming either side breaks the binding quietly.
        /// A new string needs both a member on QuaterioStrings and a matching property here.
        /// </summary>
        public string Ok
        {
            // The accessor is get-only, so only one-way binding modes can use it. A two-way or
            // to-source binding has nothing to write into, and no code can replace the text
            // through this class.
            get
            {
                // Ok is read through the type name QuaterioStrings, not through this instance, so
                // every BindableQuaterioStrings instance returns the same static value. Nothing
                // checks for null or empty here, and whatever QuaterioStrings.Ok yields, null
                // included, goes straight to the binding.
                return QuaterioStrings.Ok;
            }
        }
        /// <summary>
        /// A read costs one access to QuaterioStrings and nothing more. After the empty-name event,
        /// a binding engine re-reads every bound property. A screen with five bound texts therefore
        /// makes five such accesses per SetLocale call.
        /// </summary>
        public string Cancel
        {
            get
            {
                return QuaterioStrings.Cancel;
            }
        }
        /// <summary>
        /// ProFeatureTitle, ProFeatureMessage and ProFeatureBuy are three separate getters reading
        /// three separate members. Views that show them together see all three switch language on
        /// the same empty-name refresh, because no one of them is notified on its own.
        /// </summary>
        public string ProFeatureMessage
        {
            get
            {
                return QuaterioStrings.ProFeatureMessage;
            }
        }
        public string ProFeatureTitle
        {
            get
            {
                return QuaterioStrings.ProFeatureTitle;
            }
        }
        public string ProFeatureBuy
        {
            get
            {
                return QuaterioStrings.ProFeatureBuy;
            }
        }
        /// <summary>
        /// Language names are read like every other string. A language picker bound to them is
        /// re-read by the same refresh after SetLocale.
        /// </summary>
        public string English
        {
            get
            {
                return QuaterioStrings.English;
            }
        }
        /// <summary>
        /// Bindings find properties by name only, so the order of declaration here has no effect on
        /// where or in what order a view shows these language names.
        /// </summary>
        public string Hungarian
        {
            get
            {
                return QuaterioStrings.Hungarian;
            }
        }
        public string Japanese
        {
            get
            {
                return QuaterioStrings.Japanese;
            }
        }
        public string SettingsSelectLanguage
        {
            get
            {
                return QuaterioStrings.SettingsSelectLanguage;
            }
        }
        /// <summary>
        /// The MainTab_ prefix is part of each name that binding paths must match. Grouping by
        /// prefix adds no behavior, and each tab label is an independent getter.
        /// </summary>
        public string MainTab_Highlight
        {
            get
            {
                return QuaterioStrings.MainTab_Highlight;
            }
        }
        public string MainTab_Interviews
        {
            get
            {
                return QuaterioStrings.MainTab_Interviews;
            }
        }
        public string MainTab_Videos
        {
            get
            {
                return QuaterioStrings.MainTab_Videos;
            }
        }
        public string MainTab_More
        {
            get
            {
                return QuaterioStrings.MainTab_More;
            }
        }
        public string MainTab_Recent
        {
            get
            {
                return QuaterioStrings.MainTab_Recent;
            }
        }
        public string Large
        {
            get
            {
                return QuaterioStrings.Large;
            }
        }
        /// <summary>
        /// Medium reads QuaterioStrings.Medium, while VideoQualityMedium further down reads a
        /// different member. The two texts can differ, and changing one leaves the other as it was.
        /// </summary>
        public string Medium
        {
            get
            {
                return QuaterioStrings.Medium;
            }
        }
        public string Normal
        {
            get
            {
                return QuaterioStrings.Normal;
            }
        }
        public string Small
        {
            get
            {
                return QuaterioStrings.Small;
            }
        }
        /// <summary>
        /// The lowercase name stays as it is, and a binding path must use the same casing to find
        /// this property.
        /// </summary>
        public string accent
        {
            get
            {
                return QuaterioStrings.accent;
            }
        }
        public string Low
        {
            get
            {
                return QuaterioStrings.Low;
            }
        }
        public string High_if_available
        {
            get
            {
                return QuaterioStrings.High_if_available;
            }
        }
        /// <summary>
        /// DeleteOfflineContentQuestion and DeleteOfflineContentTitle are read separately. A view
        /// that needs both binds each one and gets both refreshed by the same empty-name event.
        /// </summary>
        public string DeleteOfflineContentQuestion
        {
            get
            {
                return QuaterioStrings.DeleteOfflineContentQuestion;
            }
        }
        /// <summary>
        /// This is a different property from Settings_DeleteOfflineContentTitle and is backed by a
        /// different QuaterioStrings member. A view must bind the one whose member carries the
        /// wanted text, and editing one does not change the other.
        /// </summary>
        public string DeleteOfflineContentTitle
        {
            get
            {
                return QuaterioStrings.DeleteOfflineContentTitle;
            }
        }
        public string Delete
        {
            get
            {
                return QuaterioStrings.Delete;
            }
        }
        public string NoReminderSet
        {
            get
            {
                return QuaterioStrings.NoReminderSet;
            }
        }
        /// <summary>
        /// The text is returned whole, with nothing inserted or appended. Any value that a screen
        /// shows alongside it has to be combined by the view or the caller, because this getter
        /// never sees it.
        /// </summary>
        public string ReminderIsSetTo
        {
            get
            {
                return QuaterioStrings.ReminderIsSetTo;
            }
        }
        /// <summary>
        /// The weekday getters are looked up by name. Declaring them from Sunday to Saturday says
        /// nothing about the order in which a view lists days or which day a week starts on.
        /// </summary>
        public string Sunday
        {
            get
            {
                return QuaterioStrings.Sunday;
            }
        }
        public string Monday
        {
            get
            {
                return QuaterioStrings.Monday;
            }
        }
        public string Tuesday
        {
            get
            {
                return QuaterioStrings.Tuesday;
            }
        }
        public string Wednesday
        {
            get
            {
                return QuaterioStrings.Wednesday;
            }
        }
        public string Thursday
        {
            get
            {
                return QuaterioStrings.Thursday;
            }
        }
        public string Friday
        {
            get
            {
                return QuaterioStrings.Friday;
            }
        }
        public string Saturday
        {
            get
            {
                return QuaterioStrings.Saturday;
            }
        }
        /// <summary>
        /// app_name and search_hint keep their underscore form, and binding paths must spell them
        /// the same way.
        /// </summary>
        public string app_name
        {
            get
            {
                return QuaterioStrings.app_name;
            }
        }
        public string search_hint
        {
            get
            {
                return QuaterioStrings.search_hint;
            }
        }
        /// <summary>
        /// Page_Title_Settings, Menu_Settings and PageName_Settings read three separate members. A
        /// wording change for settings may need to be made in each of them.
        /// </summary>
        public string Page_Title_Settings
        {
            get
            {
                return QuaterioStrings.Page_Title_Settings;
            }
        }
        public string Settings_TranslationTargetLanguage
        {
            get
            {
                return QuaterioStrings.Settings_TranslationTargetLanguage;
            }
        }
        public string Settings_TranslationDisclaimer
        {
            get
            {
                return QuaterioStrings.Settings_TranslationDisclaimer;
            }
        }
        public string Settings_MessageTextSize
        {
            get
            {
                return QuaterioStrings.Settings_MessageTextSize;
            }
        }
        public string Settings_MessageTextSizeDisclaimer
        {
            get
            {
                return QuaterioStrings.Settings_MessageTextSizeDisclaimer;
            }
        }
        /// <summary>
        /// Settings_DeleteOfflineContentTitle, ButtonText and Description are three independent
        /// getters. The Settings_ prefix keeps them apart from the unprefixed DeleteOfflineContent
        /// members above, which bindings reach by their own names.
        /// </summary>
        public string Settings_DeleteOfflineContentTitle
        {
            get
            {
                return QuaterioStrings.Settings_DeleteOfflineContentTitle;
            }
        }
        public string Settings_DeleteOfflineContentButtonText
        {
            get
            {
                return QuaterioStrings.Settings_DeleteOfflineContentButtonText;
            }
        }
        public string Settings_DeleteOfflineContentDescription
        {
            get
            {
                return QuaterioStrings.Settings_DeleteOfflineContentDescription;
            }
        }
        public string Settings_UpgradeToProButtonText
        {
            get
            {
                return QuaterioStrings.Settings_UpgradeToProButtonText;
            }
        }
        public string Settings_UpgradeToProButtonTitle
        {
            get
            {
                return QuaterioStrings.Settings_UpgradeToProButtonTitle;
            }
        }
        public string Settings_UpgradeToProButtonDescription
        {
            get
            {
                return QuaterioStrings.Settings_UpgradeToProButtonDescription;
            }
        }
        public string Settings_MessageTextColorTitle
        {
            get
            {
                return QuaterioStrings.Settings_MessageTextColorTitle;
            }
        }
        public string Settings_MessageBubbleColorTitle
        {
            get
            {
                return QuaterioStrings.Settings_MessageBubbleColorTitle;
            }
        }
        /// <summary>
        /// Only the title is provided for video quality here. The option labels Low,
        /// High_if_available and VideoQualityMedium are separate properties, and none of them knows
        /// which option is selected.
        /// </summary>
        public string Settings_VideoQualityTitle
        {
            get
            {
                return QuaterioStrings.Settings_VideoQualityTitle;
            }
        }
        public string Settings_PreferNativeVideoPlayerTitle
        {
            get
            {
                return QuaterioStrings.Settings_PreferNativeVideoPlayerTitle;
            }
        }
        public string Settings_PreferNativeVideoPlayerDescription
        {
            get
            {
                return QuaterioStrings.Settings_PreferNativeVideoPlayerDescription;
            }
        }
        public string Settings_ReminderButtonTitle
        {
            get
            {
                return QuaterioStrings.Settings_ReminderButtonTitle;
            }
        }
        public string Settings_ReminderButtonText
        {
            get
            {
                return QuaterioStrings.Settings_ReminderButtonText;
            }
        }
        /// <summary>
        /// Yes and No are read independently. A dialog using both shows them in the same language
        /// because the one empty-name event refreshes both together.
        /// </summary>
        public string Yes
        {
            get
            {
                return QuaterioStrings.Yes;
            }
        }
        public string No
        {
            get
            {
                return QuaterioStrings.No;
            }
        }
        public string Page_Title_Vocabulary
        {
            get
            {
                return QuaterioStrings.Page_Title_Vocabulary;
            }
        }
        /// <summary>
        /// The Menu_ getters supply text only. Nothing in this class knows which menu entries a
        /// screen shows, so an entry whose text is not bound here keeps whatever the view set
        /// itself.
        /// </summary>
        public string Menu_About
        {
            get
            {
                return QuaterioStrings.Menu_About;
            }
        }
        public string Menu_Settings
        {
            get
            {
                return QuaterioStrings.Menu_Settings;
            }
        }
        public string Menu_ReadAloud
        {
            get
            {
                return QuaterioStrings.Menu_ReadAloud;
            }
        }
        public string Menu_Translate
        {
            get
            {
                return QuaterioStrings.Menu_Translate;
            }
        }
        public string Menu_Pronounce
        {
            get
            {
                return QuaterioStrings.Menu_Pronounce;
            }
        }
        public string Menu_Vocabulary
        {
            get
            {
                return QuaterioStrings.Menu_Vocabulary;
            }
        }
        public string Menu_ComprehensionQuiz
        {
            get
            {
                return QuaterioStrings.Menu_ComprehensionQuiz;
            }
        }
        public string Menu_VocabularyQuiz
        {
            get
            {
                return QuaterioStrings.Menu_VocabularyQuiz;
            }
        }
        public string Menu_Refresh
        {
            get
            {
                return QuaterioStrings.Menu_Refresh;
            }
        }
        public string Menu_OpenInBrowser
        {
            get
            {
                return QuaterioStrings.Menu_OpenInBrowser;
            }
        }
        public string Menu_Check
        {
            get
            {
                return QuaterioStrings.Menu_Check;
            }
        }
        public string Menu_Clear
        {
            get
            {
                return QuaterioStrings.Menu_Clear;
            }
        }
        public string Menu_Solution
        {
            get
            {
                return QuaterioStrings.Menu_Solution;
            }
        }
        public string Menu_Select
        {
            get
            {
                return QuaterioStrings.Menu_Select;
            }
        }
        public string Menu_Download
        {
            get
            {
                return QuaterioStrings.Menu_Download;
            }
        }
        public string Menu_SelectAll
        {
            get
            {
                return QuaterioStrings.Menu_SelectAll;
            }
        }
        public string Menu_ClearSelection
        {
            get
            {
                return QuaterioStrings.Menu_ClearSelection;
            }
        }
        public string Menu_DeleteContent
        {
            get
            {
                return QuaterioStrings.Menu_DeleteContent;
            }
        }
        public string Menu_Search
        {
            get
            {
                return QuaterioStrings.Menu_Search;
            }
        }
        /// <summary>
        /// Menu_Copy, Copy and CopyText read three different QuaterioStrings members. Binding the
        /// wrong one compiles and runs but shows a different wording.
        /// </summary>
        public string Menu_Copy
        {
            get
            {
                return QuaterioStrings.Menu_Copy;
            }
        }
        /// <summary>
        /// The value is passed through exactly as QuaterioStrings returns it. Nothing here escapes
        /// or alters it, so any markup in it reaches the bound view unchanged.
        /// </summary>
        public string About_DescriptionHtml
        {
            get
            {
                return QuaterioStrings.About_DescriptionHtml;
            }
        }
        /// <summary>
        /// About_Purchase, Menu_Purchase, Page_Title_Purchase and PageName_Purchase are four
        /// separate properties. Each is refreshed by the same event but holds its own text.
        /// </summary>
        public string About_Purchase
        {
            get
            {
                return QuaterioStrings.About_Purchase;
            }
        }
        public string About_DevelopersBlog
        {
            get
            {
                return QuaterioStrings.About_DevelopersBlog;
            }
        }
        public string About_RateAndReview
        {
            get
            {
                return QuaterioStrings.About_RateAndReview;
            }
        }
        public string About_SendFeedback
        {
            get
            {
                return QuaterioStrings.About_SendFeedback;
            }
        }
        public string About_DownloadForWindows
        {
            get
            {
                return QuaterioStrings.About_DownloadForWindows;
            }
        }
        public string About_LikePage
        {
            get
            {
                return QuaterioStrings.About_LikePage;
            }
        }
        public string About_CreditsTitle
        {
            get
            {
                return QuaterioStrings.About_CreditsTitle;
            }
        }
        public string About_Credits
        {
            get
            {
                return QuaterioStrings.About_Credits;
            }
        }
        public string About_Copyright
        {
            get
            {
                return QuaterioStrings.About_Copyright;
            }
        }
        /// <summary>
        /// ReadAloud_Description, ReadAloud_Hint, Menu_ReadAloud and ReadAloudText are distinct
        /// members. Every one of them needs its own entry on QuaterioStrings for its binding to
        /// show anything.
        /// </summary>
        public string ReadAloud_Description
        {
            get
            {
                return QuaterioStrings.ReadAloud_Description;
            }
        }
        public string ReadAloud_Hint
        {
            get
            {
                return QuaterioStrings.ReadAloud_Hint;
            }
        }
        public string ComprehensionQuiz_Description
        {
            get
            {
                return QuaterioStrings.ComprehensionQuiz_Description;
            }
        }
        public string VocabularyQuiz_Description
        {
            get
            {
                return QuaterioStrings.VocabularyQuiz_Description;
            }
        }
        public string Translate_Hint
        {
            get
            {
                return QuaterioStrings.Translate_Hint;
            }
        }
        public string Translate_SetDefaultLanguage
        {
            get
            {
                return QuaterioStrings.Translate_SetDefaultLanguage;
            }
        }
        /// <summary>
        /// These getters only supply text. Nothing in this class talks to a speech recognizer or
        /// depends on its state, so they can be read at any time.
        /// </summary>
        public string SpeechRecognizerService_SpeakNow
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_SpeakNow;
            }
        }
        public string SpeechRecognizerService_Say
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_Say;
            }
        }
        /// <summary>
        /// The five confidence labels are unrelated properties here. No getter chooses among them,
        /// so mapping a confidence value to one label is left to whoever reads them.
        /// </summary>
        public string SpeechRecognizerService_Confidence_Unknown
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_Confidence_Unknown;
            }
        }
        public string SpeechRecognizerService_Confidence_Low
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_Confidence_Low;
            }
        }
        public string SpeechRecognizerService_Confidence_Medium
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_Confidence_Medium;
            }
        }
        public string SpeechRecognizerService_Confidence_High
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_Confidence_High;
            }
        }
        public string SpeechRecognizerService_Confidence_AlmostSure
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_Confidence_AlmostSure;
            }
        }
        public string SpeechRecognizerService_OriginalText
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_OriginalText;
            }
        }
        public string SpeechRecognizerService_ResultText
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_ResultText;
            }
        }
        public string SpeechRecognizerService_ConfidenceText
        {
            get
            {
                return QuaterioStrings.SpeechRecognizerService_ConfidenceText;
            }
        }
        public string Page_Title_Purchase
        {
            get
            {
                return QuaterioStrings.Page_Title_Purchase;
            }
        }
        public string Purchase_UpgradeToPro_Description
        {
            get
            {
                return QuaterioStrings.Purchase_UpgradeToPro_Description;
            }
        }
        /// <summary>
        /// Nothing is appended to this text here. Whatever should follow it on screen has to be
        /// supplied by the caller or the view.
        /// </summary>
        public string Purchase_BuyProFor
        {
            get
            {
                return QuaterioStrings.Purchase_BuyProFor;
            }
        }
        /// <summary>
        /// Binding paths must use the InteviewDownloadSetup_ and InteviewDownloading_ prefixes
        /// exactly as spelled here and on QuaterioStrings.
        /// </summary>
        public string InteviewDownloadSetup_Description
        {
            get
            {
                return QuaterioStrings.InteviewDownloadSetup_Description;
            }
        }
        /// <summary>
        /// The three download option labels are independent getters. No choice the user makes is
        /// recorded or read in this class.
        /// </summary>
        public string InteviewDownloadSetup_DownloadLesson
        {
            get
            {
                return QuaterioStrings.InteviewDownloadSetup_DownloadLesson;
            }
        }
        public string InteviewDownloadSetup_DownloadMainAudio
        {
            get
            {
                return QuaterioStrings.InteviewDownloadSetup_DownloadMainAudio;
            }
        }
        public string InteviewDownloadSetup_DownloadVocabAudio
        {
            get
            {
                return QuaterioStrings.InteviewDownloadSetup_DownloadVocabAudio;
            }
        }
        public string InteviewDownloading_PleaseDontGoAway
        {
            get
            {
                return QuaterioStrings.InteviewDownloading_PleaseDontGoAway;
            }
        }
        public string MoreTab_ExpressionsTitle
        {
            get
            {
                return QuaterioStrings.MoreTab_ExpressionsTitle;
            }
        }
        public string MoreTab_PhrasalverbsTitle
        {
            get
            {
                return QuaterioStrings.MoreTab_PhrasalverbsTitle;
            }
        }
        public string MoreTab_MoreToComeText
        {
            get
            {
                return QuaterioStrings.MoreTab_MoreToComeText;
            }
        }
        public string SelectStartingCharacter
        {
            get
            {
                return QuaterioStrings.SelectStartingCharacter;
            }
        }
        public string GrammarTopics
        {
            get
            {
                return QuaterioStrings.GrammarTopics;
            }
        }
        public string VocabExpressions
        {
            get
            {
                return QuaterioStrings.VocabExpressions;
            }
        }
        public string PhrasalVerbs
        {
            get
            {
                return QuaterioStrings.PhrasalVerbs;
            }
        }
        /// <summary>
        /// This property reads QuaterioStrings.Translate. It is unrelated to the Translate
        /// extension that StringsBase.GetString calls on a key, so one word names two different
        /// things in these files.
        /// </summary>
        public string Translate
        {
            get
            {
                return QuaterioStrings.Translate;
            }
        }
        public string Page_Title_Reminder
        {
            get
            {
                return QuaterioStrings.Page_Title_Reminder;
            }
        }
        public string Reminder_Suggestion1
        {
            get
            {
                return QuaterioStrings.Reminder_Suggestion1;
            }
        }
        public string Reminder_Suggestion2
        {
            get
            {
                return QuaterioStrings.Reminder_Suggestion2;
            }
        }
        public string Reminder_SelectDays
        {
            get
            {
                return QuaterioStrings.Reminder_SelectDays;
            }
        }
        public string Reminder_SelectTime
        {
            get
            {
                return QuaterioStrings.Reminder_SelectTime;
            }
        }
        public string Settings_DeleteAllTitle
        {
            get
            {
                return QuaterioStrings.Settings_DeleteAllTitle;
            }
        }
        public string Settings_DeleteAllButtonText
        {
            get
            {
                return QuaterioStrings.Settings_DeleteAllButtonText;
            }
        }
        public string Settings_DeleteAllButtonDescription
        {
            get
            {
                return QuaterioStrings.Settings_DeleteAllButtonDescription;
            }
        }
        /// <summary>
        /// Player_Play and Play further down read different members. Player_PlayPause is a third
        /// property and not a combination of Player_Play and Player_Pause.
        /// </summary>
        public string Player_Play
        {
            get
            {
                return QuaterioStrings.Player_Play;
            }
        }
        public string Player_Pause
        {
            get
            {
                return QuaterioStrings.Player_Pause;
            }
        }
        public string Player_Previous
        {
            get
            {
                return QuaterioStrings.Player_Previous;
            }
        }
        public string Player_Next
        {
            get
            {
                return QuaterioStrings.Player_Next;
            }
        }
        public string Player_StepBack
        {
            get
            {
                return QuaterioStrings.Player_StepBack;
            }
        }
        public string Player_Download
        {
            get
            {
                return QuaterioStrings.Player_Download;
            }
        }
        public string Player_Downloaded
        {
            get
            {
                return QuaterioStrings.Player_Downloaded;
            }
        }
        public string Player_PlaybackSpeed
        {
            get
            {
                return QuaterioStrings.Player_PlaybackSpeed;
            }
        }
        public string Player_Playlist
        {
            get
            {
                return QuaterioStrings.Player_Playlist;
            }
        }
        public string Player_PlayPause
        {
            get
            {
                return QuaterioStrings.Player_PlayPause;
            }
        }
        public string Player_MissingAudio
        {
            get
            {
                return QuaterioStrings.Player_MissingAudio;
            }
        }
        /// <summary>
        /// Playlist, Player_Playlist, NewPlaylist, ClearPlaylist and PageName_Playlist each read
        /// their own member. Renaming the QuaterioStrings member behind one of them requires
        /// renaming only its matching getter here.
        /// </summary>
        public string Playlist
        {
            get
            {
                return QuaterioStrings.Playlist;
            }
        }
        public string NewPlaylist
        {
            get
            {
                return QuaterioStrings.NewPlaylist;
            }
        }
        public string ClearPlaylist
        {
            get
            {
                return QuaterioStrings.ClearPlaylist;
            }
        }
        public string MoreDotDotDot
        {
            get
            {
                return QuaterioStrings.MoreDotDotDot;
            }
        }
        public string ReadAloudText
        {
            get
            {
                return QuaterioStrings.ReadAloudText;
            }
        }
        public string RecordYourVoice
        {
            get
            {
                return QuaterioStrings.RecordYourVoice;
            }
        }
        public string Close
        {
            get
            {
                return QuaterioStrings.Close;
            }
        }
        /// <summary>
        /// The text is returned as is, and no search term is inserted. A view showing a result
        /// heading must add the term itself.
        /// </summary>
        public string SearchResultFor
        {
            get
            {
                return QuaterioStrings.SearchResultFor;
            }
        }
        /// <summary>
        /// No getter picks between AudioLoopOff and AudioLoopOn. A view that shows the loop state
        /// must choose the property itself, and switching on a state change needs its own
        /// notification, because this class raises only the locale refresh.
        /// </summary>
        public string AudioLoopOff
        {
            get
            {
                return QuaterioStrings.AudioLoopOff;
            }
        }
        public string AudioLoopOn
        {
            get
            {
                return QuaterioStrings.AudioLoopOn;
            }
        }
        public string VocabularyQuizIsNotAvailable
        {
            get
            {
                return QuaterioStrings.VocabularyQuizIsNotAvailable;
            }
        }
        public string VocabularyQuiz
        {
            get
            {
                return QuaterioStrings.VocabularyQuiz;
            }
        }
        public string CopyToMediaLibraryContent
        {
            get
            {
                return QuaterioStrings.CopyToMediaLibraryContent;
            }
        }
        public string CopyToMediaLibraryTitle
        {
            get
            {
                return QuaterioStrings.CopyToMediaLibraryTitle;
            }
        }
        public string Copy
        {
            get
            {
                return QuaterioStrings.Copy;
            }
        }
        public string Status
        {
            get
            {
                return QuaterioStrings.Status;
            }
        }
        /// <summary>
        /// The stored text comes back unchanged, with no count filled in. Combining it with the
        /// number of files is up to the caller, and the same holds for
        /// SuccessfullyDeletedNoAudioFiles and CopiedNo.
        /// </summary>
        public string SuccessfullyCopiedNoAudioFiles
        {
            get
            {
                return QuaterioStrings.SuccessfullyCopiedNoAudioFiles;
            }
        }
        public string DidNotCopyAnything
        {
            get
            {
                return QuaterioStrings.DidNotCopyAnything;
            }
        }
        /// <summary>
        /// Like About_DescriptionHtml, this is returned untouched, so any markup it holds reaches
        /// the view as is.
        /// </summary>
        public string QuizResultHtml
        {
            get
            {
                return QuaterioStrings.QuizResultHtml;
            }
        }
        public string QuizResult
        {
            get
            {
                return QuaterioStrings.QuizResult;
            }
        }
        public string PleaseDonateDevelopmentByWatchingAds
        {
            get
            {
                return QuaterioStrings.PleaseDonateDevelopmentByWatchingAds;
            }
        }
        public string WatchAdToOpenLesson
        {
            get
            {
                return QuaterioStrings.WatchAdToOpenLesson;
            }
        }
        public string WatchAds
        {
            get
            {
                return QuaterioStrings.WatchAds;
            }
        }
        public string BuyPro
        {
            get
            {
                return QuaterioStrings.BuyPro;
            }
        }
        public string DoYouReallyWantToDeleteAllAudioContent
        {
            get
            {
                return QuaterioStrings.DoYouReallyWantToDeleteAllAudioContent;
            }
        }
        public string DeleteAudioContent
        {
            get
            {
                return QuaterioStrings.DeleteAudioContent;
            }
        }
        public string SuccessfullyDeletedNoAudioFiles
        {
            get
            {
                return QuaterioStrings.SuccessfullyDeletedNoAudioFiles;
            }
        }
        public string DidNotDeleteAnything
        {
            get
            {
                return QuaterioStrings.DidNotDeleteAnything;
            }
        }
        public string DownloadSetup
        {
            get
            {
                return QuaterioStrings.DownloadSetup;
            }
        }
        public string Download
        {
            get
            {
                return QuaterioStrings.Download;
            }
        }
        public string DownloadInProgress
        {
            get
            {
                return QuaterioStrings.DownloadInProgress;
            }
        }
        public string PleaseSelectAtLeastOneItem
        {
            get
            {
                return QuaterioStrings.PleaseSelectAtLeastOneItem;
            }
        }
        public string InterviewsTitle
        {
            get
            {
                return QuaterioStrings.InterviewsTitle;
            }
        }
        public string UnknownGroup
        {
            get
            {
                return QuaterioStrings.UnknownGroup;
            }
        }
        /// <summary>
        /// No limit is stored, checked or enforced here. The property only yields the message, and
        /// the selection count is kept elsewhere.
        /// </summary>
        public string MaximumNoItemsCanBeSelectedInFreeVersionContent
        {
            get
            {
                return QuaterioStrings.MaximumNoItemsCanBeSelectedInFreeVersionContent;
            }
        }
        public string CannotSelectMore
        {
            get
            {
                return QuaterioStrings.CannotSelectMore;
            }
        }
        public string TranslationFailed
        {
            get
            {
                return QuaterioStrings.TranslationFailed;
            }
        }
        public string CopiedNo
        {
            get
            {
                return QuaterioStrings.CopiedNo;
            }
        }
        public string AudioPlayerWelcomeContent
        {
            get
            {
                return QuaterioStrings.AudioPlayerWelcomeContent;
            }
        }
        public string NewAudioPlayer
        {
            get
            {
                return QuaterioStrings.NewAudioPlayer;
            }
        }
        public string DownloadStarted
        {
            get
            {
                return QuaterioStrings.DownloadStarted;
            }
        }
        public string AlreadyDownloaded
        {
            get
            {
                return QuaterioStrings.AlreadyDownloaded;
            }
        }
        public string NotificationForProLicenseUserContent
        {
            get
            {
                return QuaterioStrings.NotificationForProLicenseUserContent;
            }
        }
        public string Congratulations
        {
            get
            {
                return QuaterioStrings.Congratulations;
            }
        }
        public string ReviewInStore
        {
            get
            {
                return QuaterioStrings.ReviewInStore;
            }
        }
        public string PlayerPausedNotification
        {
            get
            {
                return QuaterioStrings.PlayerPausedNotification;
            }
        }
        public string DoYouWantToEnablePlaybackInTheBackgroundContent
        {
            get
            {
                return QuaterioStrings.DoYouWantToEnablePlaybackInTheBackgroundContent;
            }
        }
        public string PlaybackPaused
        {
            get
            {
                return QuaterioStrings.PlaybackPaused;
            }
        }
        public string Upgrade
        {
            get
            {
                return QuaterioStrings.Upgrade;
            }
        }
        public string NotNow
        {
            get
            {
                return QuaterioStrings.NotNow;
            }
        }
        public string SelectLessonsToPlay
        {
            get
            {
                return QuaterioStrings.SelectLessonsToPlay;
            }
        }
        /// <summary>
        /// Play reads QuaterioStrings.Play and is separate from Player_Play. Both are refreshed
        /// together, but each shows its own member's wording.
        /// </summary>
        public string Play
        {
            get
            {
                return QuaterioStrings.Play;
            }
        }
        public string PurchaseDescription
        {
            get
            {
                return QuaterioStrings.PurchaseDescription;
            }
        }
        public string DetectLanguage
        {
            get
            {
                return QuaterioStrings.DetectLanguage;
            }
        }
        public string ChooseLanguage
        {
            get
            {
                return QuaterioStrings.ChooseLanguage;
            }
        }
        public string DefaultTranslationLanguageNotification
        {
            get
            {
                return QuaterioStrings.DefaultTranslationLanguageNotification;
            }
        }
        public string TranslationLanguage
        {
            get
            {
                return QuaterioStrings.TranslationLanguage;
            }
        }
        public string CouldntSetDefaultTranslationLanguage
        {
            get
            {
                return QuaterioStrings.CouldntSetDefaultTranslationLanguage;
            }
        }
        /// <summary>
        /// CopyText and TextSuccessfullyCopied are read independently of any clipboard action. A
        /// getter returns the text whether or not a copy happened.
        /// </summary>
        public string CopyText
        {
            get
            {
                return QuaterioStrings.CopyText;
            }
        }
        public string TextSuccessfullyCopied
        {
            get
            {
                return QuaterioStrings.TextSuccessfullyCopied;
            }
        }
        public string VideosTitle
        {
            get
            {
                return QuaterioStrings.VideosTitle;
            }
        }
        public string ChooseAWord
        {
            get
            {
                return QuaterioStrings.ChooseAWord;
            }
        }
        public string ClearWord
        {
            get
            {
                return QuaterioStrings.ClearWord;
            }
        }
        public string VocabularyTitle
        {
            get
            {
                return QuaterioStrings.VocabularyTitle;
            }
        }
        public string TryAgain
        {
            get
            {
                return QuaterioStrings.TryAgain;
            }
        }
        public string ExactMatch
        {
            get
            {
                return QuaterioStrings.ExactMatch;
            }
        }
        public string AlmostMatch
        {
            get
            {
                return QuaterioStrings.AlmostMatch;
            }
        }
        public string SpeechRecognitionNotice
        {
            get
            {
                return QuaterioStrings.SpeechRecognitionNotice;
            }
        }
        public string RateQuaterioContent
        {
            get
            {
                return QuaterioStrings.RateQuaterioContent;
            }
        }
        public string RateQuaterioTitle
        {
            get
            {
                return QuaterioStrings.RateQuaterioTitle;
            }
        }
        public string RateItNow
        {
            get
            {
                return QuaterioStrings.RateItNow;
            }
        }
        public string NoThanks
        {
            get
            {
                return QuaterioStrings.NoThanks;
            }
        }
        public string ReminderTitle
        {
            get
            {
                return QuaterioStrings.ReminderTitle;
            }
        }
        public string ReminderMessage
        {
            get
            {
                return QuaterioStrings.ReminderMessage;
            }
        }
        /// <summary>
        /// The PageName_ getters sit apart from the Page_Title_ ones, such as Page_Title_Settings
        /// and Page_Title_Vocabulary. They read different members, so a view bound to one family is
        /// not affected by edits to the other.
        /// </summary>
        public string PageName_Main
        {
            get
            {
                return QuaterioStrings.PageName_Main;
            }
        }
        public string PageName_Group
        {
            get
            {
                return QuaterioStrings.PageName_Group;
            }
        }
        public string PageName_Dialogue
        {
            get
            {
                return QuaterioStrings.PageName_Dialogue;
            }
        }
        public string PageName_Vocabulary
        {
            get
            {
                return QuaterioStrings.PageName_Vocabulary;
            }
        }
        public string PageName_Settings
        {
            get
            {
                return QuaterioStrings.PageName_Settings;
            }
        }
        public string PageName_VocabularyQuiz
        {
            get
            {
                return QuaterioStrings.PageName_VocabularyQuiz;
            }
        }
        public string PageName_ComprehensionQuiz
        {
            get
            {
                return QuaterioStrings.PageName_ComprehensionQuiz;
            }
        }
        public string PageName_Purchase
        {
            get
            {
                return QuaterioStrings.PageName_Purchase;
            }
        }
        public string PageName_About
        {
            get
            {
                return QuaterioStrings.PageName_About;
            }
        }
        public string PageName_Vocabularies
        {
            get
            {
                return QuaterioStrings.PageName_Vocabularies;
            }
        }
        public string PageName_Grammars
        {
            get
            {
                return QuaterioStrings.PageName_Grammars;
            }
        }
        public string PageName_Grammar
        {
            get
            {
                return QuaterioStrings.PageName_Grammar;
            }
        }
        public string PageName_VideoGroup
        {
            get
            {
                return QuaterioStrings.PageName_VideoGroup;
            }
        }
        public string PageName_Video
        {
            get
            {
                return QuaterioStrings.PageName_Video;
            }
        }
        public string PageName_PhrasalVerbs
        {
            get
            {
                return QuaterioStrings.PageName_PhrasalVerbs;
            }
        }
        public string PageName_PhrasalVerb
        {
            get
            {
                return QuaterioStrings.PageName_PhrasalVerb;
            }
        }
        public string PageName_Translate
        {
            get
            {
                return QuaterioStrings.PageName_Translate;
            }
        }
        public string PageName_Search
        {
            get
            {
                return QuaterioStrings.PageName_Search;
            }
        }
        public string PageName_Reminder
        {
            get
            {
                return QuaterioStrings.PageName_Reminder;
            }
        }
        public string PageName_Playlist
        {
            get
            {
                return QuaterioStrings.PageName_Playlist;
            }
        }
        public string DownloadFailed
        {
            get
            {
                return QuaterioStrings.DownloadFailed;
            }
        }
        public string CouldNotInitializeMediaPlayer
        {
            get
            {
                return QuaterioStrings.CouldNotInitializeMediaPlayer;
            }
        }
        public string DeletingOfflineContent
        {
            get
            {
                return QuaterioStrings.DeletingOfflineContent;
            }
        }
        public string AllOfflineContentDeleted
        {
            get
            {
                return QuaterioStrings.AllOfflineContentDeleted;
            }
        }
        /// <summary>
        /// PurchasePendingForProductName and PurchasePending are separate texts. Nothing inserts a
        /// product name here, so any name shown with the first must be combined by the caller.
        /// </summary>
        public string PurchasePendingForProductName
        {
            get
            {
                return QuaterioStrings.PurchasePendingForProductName;
            }
        }
        public string PurchasePending
        {
            get
            {
                return QuaterioStrings.PurchasePending;
            }
        }
        /// <summary>
        /// No count of tries is kept in this class. Both free-try messages are returned regardless
        /// of any state, and choosing when to show them happens outside.
        /// </summary>
        public string YouHaveNoFreeTriesLeft
        {
            get
            {
                return QuaterioStrings.YouHaveNoFreeTriesLeft;
            }
        }
        public string YouAreOutOfFreeTriesPleaseBuyProVersion
        {
            get
            {
                return QuaterioStrings.YouAreOutOfFreeTriesPleaseBuyProVersion;
            }
        }
        public string Again
        {
            get
            {
                return QuaterioStrings.Again;
            }
        }
        public string MicrophoneError
        {
            get
            {
                return QuaterioStrings.MicrophoneError;
            }
        }
        public string YouDontSeemToHaveAMicrophoneToRecordWith
        {
            get
            {
                return QuaterioStrings.YouDontSeemToHaveAMicrophoneToRecordWith;
            }
        }
        /// <summary>
        /// PrivacyPolicy and PrivacyPolicyLink are read like every other string. Both switch with
        /// the locale on the same refresh.
        /// </summary>
        public string PrivacyPolicy
        {
            get
            {
                return QuaterioStrings.PrivacyPolicy;
            }
        }
        public string Agree
        {
            get
            {
                return QuaterioStrings.Agree;
            }
        }
        public string DoNotAgree
        {
            get
            {
                return QuaterioStrings.DoNotAgree;
            }
        }
        public string VisitExternalLinks
        {
            get
            {
                return QuaterioStrings.VisitExternalLinks;
            }
        }
        public string ExternalLink
        {
            get
            {
                return QuaterioStrings.ExternalLink;
            }
        }
        public string PurchasedThankYou
        {
            get
            {
                return QuaterioStrings.PurchasedThankYou;
            }
        }
        public string SearchLessons
        {
            get
            {
                return QuaterioStrings.SearchLessons;
            }
        }
        public string SearchVocabularies
        {
            get
            {
                return QuaterioStrings.SearchVocabularies;
            }
        }
        public string SearchPhrasalVerbs
        {
            get
            {
                return QuaterioStrings.SearchPhrasalVerbs;
            }
        }
        public string Search
        {
            get
            {
                return QuaterioStrings.Search;
            }
        }
        /// <summary>
        /// The value is passed on exactly as QuaterioStrings holds it. Nothing here checks that it
        /// forms a usable address, so a view that opens it relies on the stored text.
        /// </summary>
        public string PrivacyPolicyLink
        {
            get
            {
                return QuaterioStrings.PrivacyPolicyLink;
            }
        }
        public string Menu_Purchase
        {
            get
            {
                return QuaterioStrings.Menu_Purchase;
            }
        }
        /// <summary>
        /// VideoQualityMedium is distinct from the Medium property used beside Large, Normal and
        /// Small. A video quality picker bound to Medium would show that other member's text.
        /// </summary>
        public string VideoQualityMedium
        {
            get
            {
                return QuaterioStrings.VideoQualityMedium;
            }
        }
        public string Menu_Report
        {
            get
            {
                return QuaterioStrings.Menu_Report;
            }
        }
        /// <summary>
        /// Report and Menu_Report read separate members. Report_Sent and Report_Failed below are
        /// two more independent texts, and none of them reflects whether a report went out.
        /// </summary>
        public string Report
        {
            get
            {
                return QuaterioStrings.Report;
            }
        }
        public string Send
        {
            get
            {
                return QuaterioStrings.Send;
            }
        }
        public string Details
        {
            get
            {
                return QuaterioStrings.Details;
            }
        }
        /// <summary>
        /// ContactEmail and ContactName are returned as stored, with no check or formatting. A form
        /// using them as labels or values gets the current locale's text after each refresh.
        /// </summary>
        public string ContactEmail
        {
            get
            {
                return QuaterioStrings.ContactEmail;
            }
        }
        public string ContactName
        {
            get
            {
                return QuaterioStrings.ContactName;
            }
        }
        public string Report_Sent
        {
            get
            {
                return QuaterioStrings.Report_Sent;
            }
        }
        public string Report_Failed
        {
            get
            {
                return QuaterioStrings.Report_Failed;
            }
        }
        /// <summary>
        /// This getter follows the same pattern as all the others. A property added after it only
        /// needs its QuaterioStrings member to exist, because the empty-name refresh already
        /// reaches it.
        /// </summary>
        public string DialogueIncomplete
        {
            get
            {
                return QuaterioStrings.DialogueIncomplete;
            }
        }
    }
}
