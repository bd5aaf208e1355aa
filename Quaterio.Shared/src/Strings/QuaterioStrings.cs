/*
 * Exposes the app's user-facing texts as static string properties, each of which forwards one
 * fixed key to the GetString lookup inherited from StringsBase and returns the result. The class
 * declares no fields and no cache, so it keeps no state of its own. The only thing shared between
 * calls is the lookup's current language, which is held outside this class. No getter takes
 * arguments, formats values or checks the returned text. Placeholders, markup and missing entries
 * all reach the caller exactly as GetString produces them, and callers read a property at display
 * time to get the current text.
 */
using I18NPortable;
namespace Quaterio.Shared.Strings
{
	/// <summary>
	/// Static wrappers over the inherited GetString lookup. Every getter passes a key that must
	/// match an entry in the language resources character for character, so renaming a property
	/// leaves its key unchanged, and editing a key string without editing the resources breaks only
	/// that one text.
	/// </summary>
	public class QuaterioStrings : StringsBase
	{
		/// <summary>
		/// Each read performs a new lookup and stores nothing, so the value reflects whichever
		/// language is current at the time of the call. A caller that keeps the result in a field
		/// keeps the old language after a switch.
		/// </summary>
		public static string Ok
		{
			// The qualified call QuaterioStrings.GetString binds to the static member inherited
			// from StringsBase, because this class declares no GetString of its own. Every getter
			// below resolves the same way, so changing the base lookup changes every text at once.
			get {
				return QuaterioStrings.GetString("Ok");
			}
		}
		/// <summary>
		/// Ok and Cancel are keys separate from Yes, No, Agree and DoNotAgree further down. A
		/// dialog that changes its button pair must read the other properties rather than expect
		/// one pair's texts to serve for the other.
		/// </summary>
		public static string Cancel
		{
			get {
				return QuaterioStrings.GetString("Cancel");
			}
		}
		/// <summary>
		/// ProFeatureMessage, ProFeatureTitle and ProFeatureBuy are three independent lookups with
		/// nothing binding them together. A prompt built from all three can only mix languages if
		/// the language changes between the reads.
		/// </summary>
		public static string ProFeatureMessage
		{
			get {
				return QuaterioStrings.GetString("ProFeatureMessage");
			}
		}
		public static string ProFeatureTitle
		{
			get {
				return QuaterioStrings.GetString("ProFeatureTitle");
			}
		}
		public static string ProFeatureBuy
		{
			get {
				return QuaterioStrings.GetString("ProFeatureBuy");
			}
		}
		/// <summary>
		/// A language name is itself looked up in the current language. With Hungarian resources
		/// active, the English entry shows whatever those resources hold under the key English, not
		/// necessarily the word written in English.
		/// </summary>
		public static string English
		{
			get {
				return QuaterioStrings.GetString("English");
			}
		}
		public static string Hungarian
		{
			get {
				return QuaterioStrings.GetString("Hungarian");
			}
		}
		public static string Japanese
		{
			get {
				return QuaterioStrings.GetString("Japanese");
			}
		}
		/// <summary>
		/// SettingsSelectLanguage has no underscore after Settings, unlike the Settings_ keys
		/// further down. Both forms are plain literal keys and must be kept exactly as written on
		/// both sides.
		/// </summary>
		public static string SettingsSelectLanguage
		{
			get {
				return QuaterioStrings.GetString("SettingsSelectLanguage");
			}
		}
		/// <summary>
		/// The MainTab_ prefix groups these keys only for readers. The lookup treats each key as
		/// one whole string, so reordering or regrouping these properties changes nothing at run
		/// time.
		/// </summary>
		public static string MainTab_Highlight
		{
			get {
				return QuaterioStrings.GetString("MainTab_Highlight");
			}
		}
		public static string MainTab_Interviews
		{
			get {
				return QuaterioStrings.GetString("MainTab_Interviews");
			}
		}
		public static string MainTab_Videos
		{
			get {
				return QuaterioStrings.GetString("MainTab_Videos");
			}
		}
		public static string MainTab_More
		{
			get {
				return QuaterioStrings.GetString("MainTab_More");
			}
		}
		public static string MainTab_Recent
		{
			get {
				return QuaterioStrings.GetString("MainTab_Recent");
			}
		}
		/// <summary>
		/// Large, Medium, Normal and Small return words only, with no size value attached. Mapping
		/// a choice back to a size is the caller's job. Comparing against the returned text would
		/// stop matching once the language changes.
		/// </summary>
		public static string Large
		{
			get {
				return QuaterioStrings.GetString("Large");
			}
		}
		public static string Medium
		{
			get {
				return QuaterioStrings.GetString("Medium");
			}
		}
		public static string Normal
		{
			get {
				return QuaterioStrings.GetString("Normal");
			}
		}
		public static string Small
		{
			get {
				return QuaterioStrings.GetString("Small");
			}
		}
		/// <summary>
		/// The property and its key both begin with a lowercase letter, and the key has to stay in
		/// that exact case to match the resource entry.
		/// </summary>
		public static string accent
		{
			get {
				return QuaterioStrings.GetString("accent");
			}
		}
		/// <summary>
		/// Low is looked up independently of SpeechRecognizerService_Confidence_Low, so the two
		/// texts can differ even though their names overlap.
		/// </summary>
		public static string Low
		{
			get {
				return QuaterioStrings.GetString("Low");
			}
		}
		/// <summary>
		/// The key keeps its underscores exactly as written, so the resource entry must use the
		/// same spelling.
		/// </summary>
		public static string High_if_available
		{
			get {
				return QuaterioStrings.GetString("High_if_available");
			}
		}
		/// <summary>
		/// These bare DeleteOfflineContent keys are distinct from the Settings_DeleteOfflineContent
		/// keys further down. Editing one resource entry leaves its counterpart unchanged.
		/// </summary>
		public static string DeleteOfflineContentQuestion
		{
			get {
				return QuaterioStrings.GetString("DeleteOfflineContentQuestion");
			}
		}
		public static string DeleteOfflineContentTitle
		{
			get {
				return QuaterioStrings.GetString("DeleteOfflineContentTitle");
			}
		}
		/// <summary>
		/// Delete is a single word shared by whichever screens read it. Changing its resource text
		/// affects every one of those places together, unlike the more specific delete keys.
		/// </summary>
		public static string Delete
		{
			get {
				return QuaterioStrings.GetString("Delete");
			}
		}
		public static string NoReminderSet
		{
			get {
				return QuaterioStrings.GetString("NoReminderSet");
			}
		}
		/// <summary>
		/// The getter returns the raw resource text for ReminderIsSetTo. If that text is meant to
		/// carry a time or a list of days, the caller has to insert it; nothing is filled in here.
		/// </summary>
		public static string ReminderIsSetTo
		{
			get {
				return QuaterioStrings.GetString("ReminderIsSetTo");
			}
		}
		/// <summary>
		/// The days are declared Sunday through Saturday, but nothing here ties a property to a day
		/// number. Code that turns a day value into a caption must choose the property by name.
		/// </summary>
		public static string Sunday
		{
			get {
				return QuaterioStrings.GetString("Sunday");
			}
		}
		public static string Monday
		{
			get {
				return QuaterioStrings.GetString("Monday");
			}
		}
		public static string Tuesday
		{
			get {
				return QuaterioStrings.GetString("Tuesday");
			}
		}
		public static string Wednesday
		{
			get {
				return QuaterioStrings.GetString("Wednesday");
			}
		}
		public static string Thursday
		{
			get {
				return QuaterioStrings.GetString("Thursday");
			}
		}
		public static string Friday
		{
			get {
				return QuaterioStrings.GetString("Friday");
			}
		}
		public static string Saturday
		{
			get {
				return QuaterioStrings.GetString("Saturday");
			}
		}
		/// <summary>
		/// This key and search_hint below use snake case while most other keys use PascalCase. Keys
		/// are matched only by their literal text, so neither style may be normalized on one side
		/// alone.
		/// </summary>
		public static string app_name
		{
			// Because the app's own name goes through the lookup, each language resource can give
			// it separately. A language whose resource lacks this key gets whatever GetString
			// yields for a missing key.
			get {
				return QuaterioStrings.GetString("app_name");
			}
		}
		public static string search_hint
		{
			get {
				return QuaterioStrings.GetString("search_hint");
			}
		}
		public static string Page_Title_Settings
		{
			get {
				return QuaterioStrings.GetString("Page_Title_Settings");
			}
		}
		/// <summary>
		/// Settings_TranslationTargetLanguage and TranslationLanguage, further down, are separate
		/// keys. The settings caption and the other caption can therefore be worded differently.
		/// </summary>
		public static string Settings_TranslationTargetLanguage
		{
			get {
				return QuaterioStrings.GetString("Settings_TranslationTargetLanguage");
			}
		}
		public static string Settings_TranslationDisclaimer
		{
			get {
				return QuaterioStrings.GetString("Settings_TranslationDisclaimer");
			}
		}
		/// <summary>
		/// The size caption and its disclaimer are separate keys, so a resource may supply one
		/// without the other. What shows for a missing one depends on GetString, not on this
		/// getter.
		/// </summary>
		public static string Settings_MessageTextSize
		{
			get {
				return QuaterioStrings.GetString("Settings_MessageTextSize");
			}
		}
		public static string Settings_MessageTextSizeDisclaimer
		{
			get {
				return QuaterioStrings.GetString("Settings_MessageTextSizeDisclaimer");
			}
		}
		public static string Settings_DeleteOfflineContentTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_DeleteOfflineContentTitle");
			}
		}
		public static string Settings_DeleteOfflineContentButtonText
		{
			get {
				return QuaterioStrings.GetString("Settings_DeleteOfflineContentButtonText");
			}
		}
		public static string Settings_DeleteOfflineContentDescription
		{
			get {
				return QuaterioStrings.GetString("Settings_DeleteOfflineContentDescription");
			}
		}
		/// <summary>
		/// The upgrade entry uses three keys: text, title and description. Each must be present
		/// under its exact spelling in every language resource for all three parts to translate.
		/// </summary>
		public static string Settings_UpgradeToProButtonText
		{
			get {
				return QuaterioStrings.GetString("Settings_UpgradeToProButtonText");
			}
		}
		public static string Settings_UpgradeToProButtonTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_UpgradeToProButtonTitle");
			}
		}
		public static string Settings_UpgradeToProButtonDescription
		{
			get {
				return QuaterioStrings.GetString("Settings_UpgradeToProButtonDescription");
			}
		}
		/// <summary>
		/// The text-color and bubble-color titles are independent keys. A settings screen showing
		/// both makes two separate lookups.
		/// </summary>
		public static string Settings_MessageTextColorTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_MessageTextColorTitle");
			}
		}
		public static string Settings_MessageBubbleColorTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_MessageBubbleColorTitle");
			}
		}
		/// <summary>
		/// The video-quality title is read separately from the quality option texts, Low,
		/// High_if_available and VideoQualityMedium, which are each their own keys.
		/// </summary>
		public static string Settings_VideoQualityTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_VideoQualityTitle");
			}
		}
		public static string Settings_PreferNativeVideoPlayerTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_PreferNativeVideoPlayerTitle");
			}
		}
		public static string Settings_PreferNativeVideoPlayerDescription
		{
			get {
				return QuaterioStrings.GetString("Settings_PreferNativeVideoPlayerDescription");
			}
		}
		public static string Settings_ReminderButtonTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_ReminderButtonTitle");
			}
		}
		public static string Settings_ReminderButtonText
		{
			get {
				return QuaterioStrings.GetString("Settings_ReminderButtonText");
			}
		}
		/// <summary>
		/// Yes and No are generic answers that any confirmation can use. A screen needing different
		/// wording must read its own key rather than change these, since every user of Yes or No
		/// would see the edit.
		/// </summary>
		public static string Yes
		{
			get {
				return QuaterioStrings.GetString("Yes");
			}
		}
		public static string No
		{
			get {
				return QuaterioStrings.GetString("No");
			}
		}
		/// <summary>
		/// Page_Title_Vocabulary sits beside PageName_Vocabulary, VocabularyTitle and
		/// Menu_Vocabulary as four distinct keys. Changing one resource entry leaves the other
		/// three as they were.
		/// </summary>
		public static string Page_Title_Vocabulary
		{
			get {
				return QuaterioStrings.GetString("Page_Title_Vocabulary");
			}
		}
		/// <summary>
		/// The Menu_ keys supply menu captions only. Where a menu item and a page or button share a
		/// word, such as Search or Copy, they still read different keys.
		/// </summary>
		public static string Menu_About
		{
			get {
				return QuaterioStrings.GetString("Menu_About");
			}
		}
		public static string Menu_Settings
		{
			get {
				return QuaterioStrings.GetString("Menu_Settings");
			}
		}
		public static string Menu_ReadAloud
		{
			get {
				return QuaterioStrings.GetString("Menu_ReadAloud");
			}
		}
		public static string Menu_Translate
		{
			get {
				return QuaterioStrings.GetString("Menu_Translate");
			}
		}
		public static string Menu_Pronounce
		{
			get {
				return QuaterioStrings.GetString("Menu_Pronounce");
			}
		}
		public static string Menu_Vocabulary
		{
			get {
				return QuaterioStrings.GetString("Menu_Vocabulary");
			}
		}
		public static string Menu_ComprehensionQuiz
		{
			get {
				return QuaterioStrings.GetString("Menu_ComprehensionQuiz");
			}
		}
		public static string Menu_VocabularyQuiz
		{
			get {
				return QuaterioStrings.GetString("Menu_VocabularyQuiz");
			}
		}
		public static string Menu_Refresh
		{
			get {
				return QuaterioStrings.GetString("Menu_Refresh");
			}
		}
		public static string Menu_OpenInBrowser
		{
			get {
				return QuaterioStrings.GetString("Menu_OpenInBrowser");
			}
		}
		/// <summary>
		/// Menu_Check, Menu_Clear and Menu_Solution are separate captions. A screen showing all
		/// three performs three lookups, each resolved in the language active at that moment.
		/// </summary>
		public static string Menu_Check
		{
			get {
				return QuaterioStrings.GetString("Menu_Check");
			}
		}
		public static string Menu_Clear
		{
			get {
				return QuaterioStrings.GetString("Menu_Clear");
			}
		}
		public static string Menu_Solution
		{
			get {
				return QuaterioStrings.GetString("Menu_Solution");
			}
		}
		/// <summary>
		/// Menu_Select, Menu_SelectAll and Menu_ClearSelection are independent entries. Adding a
		/// further selection command needs both a new property and a matching resource key.
		/// </summary>
		public static string Menu_Select
		{
			get {
				return QuaterioStrings.GetString("Menu_Select");
			}
		}
		public static string Menu_Download
		{
			get {
				return QuaterioStrings.GetString("Menu_Download");
			}
		}
		public static string Menu_SelectAll
		{
			get {
				return QuaterioStrings.GetString("Menu_SelectAll");
			}
		}
		public static string Menu_ClearSelection
		{
			get {
				return QuaterioStrings.GetString("Menu_ClearSelection");
			}
		}
		public static string Menu_DeleteContent
		{
			get {
				return QuaterioStrings.GetString("Menu_DeleteContent");
			}
		}
		public static string Menu_Search
		{
			get {
				return QuaterioStrings.GetString("Menu_Search");
			}
		}
		/// <summary>
		/// Menu_Copy, Copy and CopyText are three keys for related captions, so each can be
		/// reworded without touching the others.
		/// </summary>
		public static string Menu_Copy
		{
			get {
				return QuaterioStrings.GetString("Menu_Copy");
			}
		}
		/// <summary>
		/// The text is returned exactly as stored, with no escaping or encoding applied here. Any
		/// markup in the resource reaches the caller unchanged, so the caller must render it as
		/// markup.
		/// </summary>
		public static string About_DescriptionHtml
		{
			get {
				return QuaterioStrings.GetString("About_DescriptionHtml");
			}
		}
		public static string About_Purchase
		{
			get {
				return QuaterioStrings.GetString("About_Purchase");
			}
		}
		public static string About_DevelopersBlog
		{
			get {
				return QuaterioStrings.GetString("About_DevelopersBlog");
			}
		}
		public static string About_RateAndReview
		{
			get {
				return QuaterioStrings.GetString("About_RateAndReview");
			}
		}
		public static string About_SendFeedback
		{
			get {
				return QuaterioStrings.GetString("About_SendFeedback");
			}
		}
		public static string About_DownloadForWindows
		{
			get {
				return QuaterioStrings.GetString("About_DownloadForWindows");
			}
		}
		public static string About_LikePage
		{
			get {
				return QuaterioStrings.GetString("About_LikePage");
			}
		}
		public static string About_CreditsTitle
		{
			get {
				return QuaterioStrings.GetString("About_CreditsTitle");
			}
		}
		public static string About_Credits
		{
			get {
				return QuaterioStrings.GetString("About_Credits");
			}
		}
		public static string About_Copyright
		{
			get {
				return QuaterioStrings.GetString("About_Copyright");
			}
		}
		public static string ReadAloud_Description
		{
			get {
				return QuaterioStrings.GetString("ReadAloud_Description");
			}
		}
		public static string ReadAloud_Hint
		{
			get {
				return QuaterioStrings.GetString("ReadAloud_Hint");
			}
		}
		public static string ComprehensionQuiz_Description
		{
			get {
				return QuaterioStrings.GetString("ComprehensionQuiz_Description");
			}
		}
		public static string VocabularyQuiz_Description
		{
			get {
				return QuaterioStrings.GetString("VocabularyQuiz_Description");
			}
		}
		public static string Translate_Hint
		{
			get {
				return QuaterioStrings.GetString("Translate_Hint");
			}
		}
		public static string Translate_SetDefaultLanguage
		{
			get {
				return QuaterioStrings.GetString("Translate_SetDefaultLanguage");
			}
		}
		/// <summary>
		/// The SpeechRecognizerService_ keys are plain captions. This class holds no recognizer
		/// state, and the getters return the same lookup result whether or not recognition is
		/// running.
		/// </summary>
		public static string SpeechRecognizerService_SpeakNow
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_SpeakNow");
			}
		}
		public static string SpeechRecognizerService_Say
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_Say");
			}
		}
		/// <summary>
		/// The five confidence captions, Unknown, Low, Medium, High and AlmostSure, carry no
		/// thresholds. Turning a numeric confidence into one of them is left entirely to the
		/// caller.
		/// </summary>
		public static string SpeechRecognizerService_Confidence_Unknown
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_Confidence_Unknown");
			}
		}
		public static string SpeechRecognizerService_Confidence_Low
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_Confidence_Low");
			}
		}
		public static string SpeechRecognizerService_Confidence_Medium
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_Confidence_Medium");
			}
		}
		public static string SpeechRecognizerService_Confidence_High
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_Confidence_High");
			}
		}
		public static string SpeechRecognizerService_Confidence_AlmostSure
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_Confidence_AlmostSure");
			}
		}
		/// <summary>
		/// OriginalText, ResultText and ConfidenceText are label texts. If any of them expects a
		/// value inserted, the caller supplies it; the getter returns the bare resource text.
		/// </summary>
		public static string SpeechRecognizerService_OriginalText
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_OriginalText");
			}
		}
		public static string SpeechRecognizerService_ResultText
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_ResultText");
			}
		}
		public static string SpeechRecognizerService_ConfidenceText
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognizerService_ConfidenceText");
			}
		}
		public static string Page_Title_Purchase
		{
			get {
				return QuaterioStrings.GetString("Page_Title_Purchase");
			}
		}
		public static string Purchase_UpgradeToPro_Description
		{
			get {
				return QuaterioStrings.GetString("Purchase_UpgradeToPro_Description");
			}
		}
		/// <summary>
		/// If the resource text for Purchase_BuyProFor expects a price, the caller must insert it;
		/// this getter performs no formatting.
		/// </summary>
		public static string Purchase_BuyProFor
		{
			get {
				return QuaterioStrings.GetString("Purchase_BuyProFor");
			}
		}
		/// <summary>
		/// The spelling of this key prefix is part of the key itself. It must stay identical here
		/// and in the resources, including the two entries that follow and
		/// InteviewDownloading_PleaseDontGoAway.
		/// </summary>
		public static string InteviewDownloadSetup_Description
		{
			get {
				return QuaterioStrings.GetString("InteviewDownloadSetup_Description");
			}
		}
		public static string InteviewDownloadSetup_DownloadLesson
		{
			get {
				return QuaterioStrings.GetString("InteviewDownloadSetup_DownloadLesson");
			}
		}
		public static string InteviewDownloadSetup_DownloadMainAudio
		{
			get {
				return QuaterioStrings.GetString("InteviewDownloadSetup_DownloadMainAudio");
			}
		}
		public static string InteviewDownloadSetup_DownloadVocabAudio
		{
			get {
				return QuaterioStrings.GetString("InteviewDownloadSetup_DownloadVocabAudio");
			}
		}
		public static string InteviewDownloading_PleaseDontGoAway
		{
			get {
				return QuaterioStrings.GetString("InteviewDownloading_PleaseDontGoAway");
			}
		}
		public static string MoreTab_ExpressionsTitle
		{
			get {
				return QuaterioStrings.GetString("MoreTab_ExpressionsTitle");
			}
		}
		/// <summary>
		/// MoreTab_PhrasalverbsTitle writes verbs with a lowercase v, while PhrasalVerbs and
		/// PageName_PhrasalVerbs capitalize it. Each key must keep its own casing to match its
		/// resource entry.
		/// </summary>
		public static string MoreTab_PhrasalverbsTitle
		{
			get {
				return QuaterioStrings.GetString("MoreTab_PhrasalverbsTitle");
			}
		}
		public static string MoreTab_MoreToComeText
		{
			get {
				return QuaterioStrings.GetString("MoreTab_MoreToComeText");
			}
		}
		public static string SelectStartingCharacter
		{
			get {
				return QuaterioStrings.GetString("SelectStartingCharacter");
			}
		}
		public static string GrammarTopics
		{
			get {
				return QuaterioStrings.GetString("GrammarTopics");
			}
		}
		public static string VocabExpressions
		{
			get {
				return QuaterioStrings.GetString("VocabExpressions");
			}
		}
		public static string PhrasalVerbs
		{
			get {
				return QuaterioStrings.GetString("PhrasalVerbs");
			}
		}
		public static string Translate
		{
			get {
				return QuaterioStrings.GetString("Translate");
			}
		}
		public static string Page_Title_Reminder
		{
			get {
				return QuaterioStrings.GetString("Page_Title_Reminder");
			}
		}
		/// <summary>
		/// The numbered suggestion keys are written out as literals, not built in a loop. A third
		/// suggestion would need its own property and a resource entry with the matching key.
		/// </summary>
		public static string Reminder_Suggestion1
		{
			get {
				return QuaterioStrings.GetString("Reminder_Suggestion1");
			}
		}
		public static string Reminder_Suggestion2
		{
			get {
				return QuaterioStrings.GetString("Reminder_Suggestion2");
			}
		}
		public static string Reminder_SelectDays
		{
			get {
				return QuaterioStrings.GetString("Reminder_SelectDays");
			}
		}
		public static string Reminder_SelectTime
		{
			get {
				return QuaterioStrings.GetString("Reminder_SelectTime");
			}
		}
		public static string Settings_DeleteAllTitle
		{
			get {
				return QuaterioStrings.GetString("Settings_DeleteAllTitle");
			}
		}
		public static string Settings_DeleteAllButtonText
		{
			get {
				return QuaterioStrings.GetString("Settings_DeleteAllButtonText");
			}
		}
		public static string Settings_DeleteAllButtonDescription
		{
			get {
				return QuaterioStrings.GetString("Settings_DeleteAllButtonDescription");
			}
		}
		/// <summary>
		/// The Player_ keys are captions for player controls. The getters hold no playback state,
		/// so the same text comes back whatever the player is doing.
		/// </summary>
		public static string Player_Play
		{
			get {
				return QuaterioStrings.GetString("Player_Play");
			}
		}
		public static string Player_Pause
		{
			get {
				return QuaterioStrings.GetString("Player_Pause");
			}
		}
		public static string Player_Previous
		{
			get {
				return QuaterioStrings.GetString("Player_Previous");
			}
		}
		public static string Player_Next
		{
			get {
				return QuaterioStrings.GetString("Player_Next");
			}
		}
		public static string Player_StepBack
		{
			get {
				return QuaterioStrings.GetString("Player_StepBack");
			}
		}
		public static string Player_Download
		{
			get {
				return QuaterioStrings.GetString("Player_Download");
			}
		}
		public static string Player_Downloaded
		{
			get {
				return QuaterioStrings.GetString("Player_Downloaded");
			}
		}
		public static string Player_PlaybackSpeed
		{
			get {
				return QuaterioStrings.GetString("Player_PlaybackSpeed");
			}
		}
		public static string Player_Playlist
		{
			get {
				return QuaterioStrings.GetString("Player_Playlist");
			}
		}
		/// <summary>
		/// Player_PlayPause is separate from Player_Play and Player_Pause. A combined toggle and
		/// two separate buttons can therefore use different wording.
		/// </summary>
		public static string Player_PlayPause
		{
			get {
				return QuaterioStrings.GetString("Player_PlayPause");
			}
		}
		public static string Player_MissingAudio
		{
			get {
				return QuaterioStrings.GetString("Player_MissingAudio");
			}
		}
		/// <summary>
		/// Playlist, Player_Playlist and PageName_Playlist are three keys, so each can be worded
		/// for its own place.
		/// </summary>
		public static string Playlist
		{
			get {
				return QuaterioStrings.GetString("Playlist");
			}
		}
		public static string NewPlaylist
		{
			get {
				return QuaterioStrings.GetString("NewPlaylist");
			}
		}
		public static string ClearPlaylist
		{
			get {
				return QuaterioStrings.GetString("ClearPlaylist");
			}
		}
		/// <summary>
		/// Any trailing dots belong to the resource text itself. The getter appends nothing, so
		/// each language resource must include its own ellipsis if it wants one.
		/// </summary>
		public static string MoreDotDotDot
		{
			get {
				return QuaterioStrings.GetString("MoreDotDotDot");
			}
		}
		public static string ReadAloudText
		{
			get {
				return QuaterioStrings.GetString("ReadAloudText");
			}
		}
		public static string RecordYourVoice
		{
			get {
				return QuaterioStrings.GetString("RecordYourVoice");
			}
		}
		public static string Close
		{
			get {
				return QuaterioStrings.GetString("Close");
			}
		}
		/// <summary>
		/// The search term is not added here. If the resource text expects the query, the caller
		/// has to combine or format it.
		/// </summary>
		public static string SearchResultFor
		{
			get {
				return QuaterioStrings.GetString("SearchResultFor");
			}
		}
		/// <summary>
		/// AudioLoopOff and AudioLoopOn are two keys. Choosing between them according to the loop
		/// state happens in the caller.
		/// </summary>
		public static string AudioLoopOff
		{
			get {
				return QuaterioStrings.GetString("AudioLoopOff");
			}
		}
		public static string AudioLoopOn
		{
			get {
				return QuaterioStrings.GetString("AudioLoopOn");
			}
		}
		public static string VocabularyQuizIsNotAvailable
		{
			get {
				return QuaterioStrings.GetString("VocabularyQuizIsNotAvailable");
			}
		}
		public static string VocabularyQuiz
		{
			get {
				return QuaterioStrings.GetString("VocabularyQuiz");
			}
		}
		public static string CopyToMediaLibraryContent
		{
			get {
				return QuaterioStrings.GetString("CopyToMediaLibraryContent");
			}
		}
		public static string CopyToMediaLibraryTitle
		{
			get {
				return QuaterioStrings.GetString("CopyToMediaLibraryTitle");
			}
		}
		public static string Copy
		{
			get {
				return QuaterioStrings.GetString("Copy");
			}
		}
		public static string Status
		{
			get {
				return QuaterioStrings.GetString("Status");
			}
		}
		/// <summary>
		/// Any count that this message expects is supplied by the caller, and the same holds for
		/// the deletion message further down.
		/// </summary>
		public static string SuccessfullyCopiedNoAudioFiles
		{
			get {
				return QuaterioStrings.GetString("SuccessfullyCopiedNoAudioFiles");
			}
		}
		public static string DidNotCopyAnything
		{
			get {
				return QuaterioStrings.GetString("DidNotCopyAnything");
			}
		}
		/// <summary>
		/// QuizResultHtml and QuizResult are separate keys. The first is returned unescaped like
		/// any other text, so only a caller that renders markup should use it.
		/// </summary>
		public static string QuizResultHtml
		{
			get {
				return QuaterioStrings.GetString("QuizResultHtml");
			}
		}
		public static string QuizResult
		{
			get {
				return QuaterioStrings.GetString("QuizResult");
			}
		}
		public static string PleaseDonateDevelopmentByWatchingAds
		{
			get {
				return QuaterioStrings.GetString("PleaseDonateDevelopmentByWatchingAds");
			}
		}
		public static string WatchAdToOpenLesson
		{
			get {
				return QuaterioStrings.GetString("WatchAdToOpenLesson");
			}
		}
		public static string WatchAds
		{
			get {
				return QuaterioStrings.GetString("WatchAds");
			}
		}
		public static string BuyPro
		{
			get {
				return QuaterioStrings.GetString("BuyPro");
			}
		}
		public static string DoYouReallyWantToDeleteAllAudioContent
		{
			get {
				return QuaterioStrings.GetString("DoYouReallyWantToDeleteAllAudioContent");
			}
		}
		public static string DeleteAudioContent
		{
			get {
				return QuaterioStrings.GetString("DeleteAudioContent");
			}
		}
		/// <summary>
		/// The deletion messages mirror the copy messages above under keys of their own. Editing
		/// one pair in the resources does not affect the other.
		/// </summary>
		public static string SuccessfullyDeletedNoAudioFiles
		{
			get {
				return QuaterioStrings.GetString("SuccessfullyDeletedNoAudioFiles");
			}
		}
		public static string DidNotDeleteAnything
		{
			get {
				return QuaterioStrings.GetString("DidNotDeleteAnything");
			}
		}
		public static string DownloadSetup
		{
			get {
				return QuaterioStrings.GetString("DownloadSetup");
			}
		}
		public static string Download
		{
			get {
				return QuaterioStrings.GetString("Download");
			}
		}
		public static string DownloadInProgress
		{
			get {
				return QuaterioStrings.GetString("DownloadInProgress");
			}
		}
		public static string PleaseSelectAtLeastOneItem
		{
			get {
				return QuaterioStrings.GetString("PleaseSelectAtLeastOneItem");
			}
		}
		public static string InterviewsTitle
		{
			get {
				return QuaterioStrings.GetString("InterviewsTitle");
			}
		}
		public static string UnknownGroup
		{
			get {
				return QuaterioStrings.GetString("UnknownGroup");
			}
		}
		/// <summary>
		/// No item limit is stored or enforced in this class. If the resource text mentions a
		/// maximum, the number comes from the resource or from the caller's formatting.
		/// </summary>
		public static string MaximumNoItemsCanBeSelectedInFreeVersionContent
		{
			get {
				return QuaterioStrings.GetString("MaximumNoItemsCanBeSelectedInFreeVersionContent");
			}
		}
		public static string CannotSelectMore
		{
			get {
				return QuaterioStrings.GetString("CannotSelectMore");
			}
		}
		public static string TranslationFailed
		{
			get {
				return QuaterioStrings.GetString("TranslationFailed");
			}
		}
		/// <summary>
		/// CopiedNo is a separate entry from SuccessfullyCopiedNoAudioFiles. Any value it needs is
		/// added by the caller.
		/// </summary>
		public static string CopiedNo
		{
			get {
				return QuaterioStrings.GetString("CopiedNo");
			}
		}
		public static string AudioPlayerWelcomeContent
		{
			get {
				return QuaterioStrings.GetString("AudioPlayerWelcomeContent");
			}
		}
		public static string NewAudioPlayer
		{
			get {
				return QuaterioStrings.GetString("NewAudioPlayer");
			}
		}
		public static string DownloadStarted
		{
			get {
				return QuaterioStrings.GetString("DownloadStarted");
			}
		}
		public static string AlreadyDownloaded
		{
			get {
				return QuaterioStrings.GetString("AlreadyDownloaded");
			}
		}
		public static string NotificationForProLicenseUserContent
		{
			get {
				return QuaterioStrings.GetString("NotificationForProLicenseUserContent");
			}
		}
		public static string Congratulations
		{
			get {
				return QuaterioStrings.GetString("Congratulations");
			}
		}
		public static string ReviewInStore
		{
			get {
				return QuaterioStrings.GetString("ReviewInStore");
			}
		}
		/// <summary>
		/// PlayerPausedNotification and PlaybackPaused are distinct keys, so the notification text
		/// and the in-app text can differ.
		/// </summary>
		public static string PlayerPausedNotification
		{
			get {
				return QuaterioStrings.GetString("PlayerPausedNotification");
			}
		}
		public static string DoYouWantToEnablePlaybackInTheBackgroundContent
		{
			get {
				return QuaterioStrings.GetString("DoYouWantToEnablePlaybackInTheBackgroundContent");
			}
		}
		public static string PlaybackPaused
		{
			get {
				return QuaterioStrings.GetString("PlaybackPaused");
			}
		}
		public static string Upgrade
		{
			get {
				return QuaterioStrings.GetString("Upgrade");
			}
		}
		public static string NotNow
		{
			get {
				return QuaterioStrings.GetString("NotNow");
			}
		}
		public static string SelectLessonsToPlay
		{
			get {
				return QuaterioStrings.GetString("SelectLessonsToPlay");
			}
		}
		public static string Play
		{
			get {
				return QuaterioStrings.GetString("Play");
			}
		}
		public static string PurchaseDescription
		{
			get {
				return QuaterioStrings.GetString("PurchaseDescription");
			}
		}
		/// <summary>
		/// DetectLanguage and ChooseLanguage are captions only. This class does not detect or
		/// choose any language itself.
		/// </summary>
		public static string DetectLanguage
		{
			get {
				return QuaterioStrings.GetString("DetectLanguage");
			}
		}
		public static string ChooseLanguage
		{
			get {
				return QuaterioStrings.GetString("ChooseLanguage");
			}
		}
		public static string DefaultTranslationLanguageNotification
		{
			get {
				return QuaterioStrings.GetString("DefaultTranslationLanguageNotification");
			}
		}
		public static string TranslationLanguage
		{
			get {
				return QuaterioStrings.GetString("TranslationLanguage");
			}
		}
		public static string CouldntSetDefaultTranslationLanguage
		{
			get {
				return QuaterioStrings.GetString("CouldntSetDefaultTranslationLanguage");
			}
		}
		public static string CopyText
		{
			get {
				return QuaterioStrings.GetString("CopyText");
			}
		}
		public static string TextSuccessfullyCopied
		{
			get {
				return QuaterioStrings.GetString("TextSuccessfullyCopied");
			}
		}
		public static string VideosTitle
		{
			get {
				return QuaterioStrings.GetString("VideosTitle");
			}
		}
		public static string ChooseAWord
		{
			get {
				return QuaterioStrings.GetString("ChooseAWord");
			}
		}
		public static string ClearWord
		{
			get {
				return QuaterioStrings.GetString("ClearWord");
			}
		}
		public static string VocabularyTitle
		{
			get {
				return QuaterioStrings.GetString("VocabularyTitle");
			}
		}
		public static string TryAgain
		{
			get {
				return QuaterioStrings.GetString("TryAgain");
			}
		}
		public static string ExactMatch
		{
			get {
				return QuaterioStrings.GetString("ExactMatch");
			}
		}
		public static string AlmostMatch
		{
			get {
				return QuaterioStrings.GetString("AlmostMatch");
			}
		}
		public static string SpeechRecognitionNotice
		{
			get {
				return QuaterioStrings.GetString("SpeechRecognitionNotice");
			}
		}
		/// <summary>
		/// The rating prompt uses separate content, title, accept and decline keys. Each must be
		/// present under its exact spelling in every language resource for the whole prompt to
		/// translate.
		/// </summary>
		public static string RateQuaterioContent
		{
			get {
				return QuaterioStrings.GetString("RateQuaterioContent");
			}
		}
		public static string RateQuaterioTitle
		{
			get {
				return QuaterioStrings.GetString("RateQuaterioTitle");
			}
		}
		public static string RateItNow
		{
			get {
				return QuaterioStrings.GetString("RateItNow");
			}
		}
		public static string NoThanks
		{
			get {
				return QuaterioStrings.GetString("NoThanks");
			}
		}
		/// <summary>
		/// ReminderTitle and ReminderMessage are separate from Page_Title_Reminder and
		/// PageName_Reminder. The reminder texts and the page captions are therefore looked up
		/// independently.
		/// </summary>
		public static string ReminderTitle
		{
			get {
				return QuaterioStrings.GetString("ReminderTitle");
			}
		}
		public static string ReminderMessage
		{
			get {
				return QuaterioStrings.GetString("ReminderMessage");
			}
		}
		/// <summary>
		/// The PageName_ values are translated text and change with the language. Code that needs a
		/// stable page identity cannot compare against what these getters return.
		/// </summary>
		public static string PageName_Main
		{
			get {
				return QuaterioStrings.GetString("PageName_Main");
			}
		}
		public static string PageName_Group
		{
			get {
				return QuaterioStrings.GetString("PageName_Group");
			}
		}
		public static string PageName_Dialogue
		{
			get {
				return QuaterioStrings.GetString("PageName_Dialogue");
			}
		}
		public static string PageName_Vocabulary
		{
			get {
				return QuaterioStrings.GetString("PageName_Vocabulary");
			}
		}
		public static string PageName_Settings
		{
			get {
				return QuaterioStrings.GetString("PageName_Settings");
			}
		}
		public static string PageName_VocabularyQuiz
		{
			get {
				return QuaterioStrings.GetString("PageName_VocabularyQuiz");
			}
		}
		public static string PageName_ComprehensionQuiz
		{
			get {
				return QuaterioStrings.GetString("PageName_ComprehensionQuiz");
			}
		}
		public static string PageName_Purchase
		{
			get {
				return QuaterioStrings.GetString("PageName_Purchase");
			}
		}
		public static string PageName_About
		{
			get {
				return QuaterioStrings.GetString("PageName_About");
			}
		}
		public static string PageName_Vocabularies
		{
			get {
				return QuaterioStrings.GetString("PageName_Vocabularies");
			}
		}
		public static string PageName_Grammars
		{
			get {
				return QuaterioStrings.GetString("PageName_Grammars");
			}
		}
		public static string PageName_Grammar
		{
			get {
				return QuaterioStrings.GetString("PageName_Grammar");
			}
		}
		public static string PageName_VideoGroup
		{
			get {
				return QuaterioStrings.GetString("PageName_VideoGroup");
			}
		}
		public static string PageName_Video
		{
			get {
				return QuaterioStrings.GetString("PageName_Video");
			}
		}
		public static string PageName_PhrasalVerbs
		{
			get {
				return QuaterioStrings.GetString("PageName_PhrasalVerbs");
			}
		}
		public static string PageName_PhrasalVerb
		{
			get {
				return QuaterioStrings.GetString("PageName_PhrasalVerb");
			}
		}
		public static string PageName_Translate
		{
			get {
				return QuaterioStrings.GetString("PageName_Translate");
			}
		}
		public static string PageName_Search
		{
			get {
				return QuaterioStrings.GetString("PageName_Search");
			}
		}
		public static string PageName_Reminder
		{
			get {
				return QuaterioStrings.GetString("PageName_Reminder");
			}
		}
		public static string PageName_Playlist
		{
			get {
				return QuaterioStrings.GetString("PageName_Playlist");
			}
		}
		/// <summary>
		/// The failure messages carry no error details. Any reason or code shown alongside them has
		/// to be added by the caller.
		/// </summary>
		public static string DownloadFailed
		{
			get {
				return QuaterioStrings.GetString("DownloadFailed");
			}
		}
		public static string CouldNotInitializeMediaPlayer
		{
			get {
				return QuaterioStrings.GetString("CouldNotInitializeMediaPlayer");
			}
		}
		public static string DeletingOfflineContent
		{
			get {
				return QuaterioStrings.GetString("DeletingOfflineContent");
			}
		}
		public static string AllOfflineContentDeleted
		{
			get {
				return QuaterioStrings.GetString("AllOfflineContentDeleted");
			}
		}
		/// <summary>
		/// If the product name belongs in this text, the caller inserts it. PurchasePending, just
		/// below, is the separate entry without that detail.
		/// </summary>
		public static string PurchasePendingForProductName
		{
			get {
				return QuaterioStrings.GetString("PurchasePendingForProductName");
			}
		}
		public static string PurchasePending
		{
			get {
				return QuaterioStrings.GetString("PurchasePending");
			}
		}
		/// <summary>
		/// Both out-of-tries messages are static texts. How many tries remain is not tracked here.
		/// </summary>
		public static string YouHaveNoFreeTriesLeft
		{
			get {
				return QuaterioStrings.GetString("YouHaveNoFreeTriesLeft");
			}
		}
		public static string YouAreOutOfFreeTriesPleaseBuyProVersion
		{
			get {
				return QuaterioStrings.GetString("YouAreOutOfFreeTriesPleaseBuyProVersion");
			}
		}
		public static string Again
		{
			get {
				return QuaterioStrings.GetString("Again");
			}
		}
		/// <summary>
		/// MicrophoneError and YouDontSeemToHaveAMicrophoneToRecordWith are independent keys. A
		/// dialog using them as title and body makes two separate lookups.
		/// </summary>
		public static string MicrophoneError
		{
			get {
				return QuaterioStrings.GetString("MicrophoneError");
			}
		}
		public static string YouDontSeemToHaveAMicrophoneToRecordWith
		{
			get {
				return QuaterioStrings.GetString("YouDontSeemToHaveAMicrophoneToRecordWith");
			}
		}
		/// <summary>
		/// The privacy texts and the Agree and DoNotAgree buttons are four independent keys. The
		/// link below is a fifth entry, read separately.
		/// </summary>
		public static string PrivacyPolicy
		{
			get {
				return QuaterioStrings.GetString("PrivacyPolicy");
			}
		}
		public static string Agree
		{
			get {
				return QuaterioStrings.GetString("Agree");
			}
		}
		public static string DoNotAgree
		{
			get {
				return QuaterioStrings.GetString("DoNotAgree");
			}
		}
		/// <summary>
		/// VisitExternalLinks and ExternalLink are separate keys, so a confirmation can word its
		/// question and its title differently.
		/// </summary>
		public static string VisitExternalLinks
		{
			get {
				return QuaterioStrings.GetString("VisitExternalLinks");
			}
		}
		public static string ExternalLink
		{
			get {
				return QuaterioStrings.GetString("ExternalLink");
			}
		}
		public static string PurchasedThankYou
		{
			get {
				return QuaterioStrings.GetString("PurchasedThankYou");
			}
		}
		/// <summary>
		/// Each search scope has its own caption key, and Search and Menu_Search are separate as
		/// well. Adding a scope needs a new key in every language resource.
		/// </summary>
		public static string SearchLessons
		{
			get {
				return QuaterioStrings.GetString("SearchLessons");
			}
		}
		public static string SearchVocabularies
		{
			get {
				return QuaterioStrings.GetString("SearchVocabularies");
			}
		}
		public static string SearchPhrasalVerbs
		{
			get {
				return QuaterioStrings.GetString("SearchPhrasalVerbs");
			}
		}
		public static string Search
		{
			get {
				return QuaterioStrings.GetString("Search");
			}
		}
		/// <summary>
		/// This value comes through the same lookup as the other texts, so it can differ by
		/// language like any caption.
		/// </summary>
		public static string PrivacyPolicyLink
		{
			get {
				return QuaterioStrings.GetString("PrivacyPolicyLink");
			}
		}
		/// <summary>
		/// Menu_Purchase is distinct from Page_Title_Purchase and PageName_Purchase, so the menu
		/// entry can read differently from the page captions.
		/// </summary>
		public static string Menu_Purchase
		{
			get {
				return QuaterioStrings.GetString("Menu_Purchase");
			}
		}
		/// <summary>
		/// This key is separate from Medium, so the two texts can be translated differently even
		/// where they read the same in English.
		/// </summary>
		public static string VideoQualityMedium
		{
			get {
				return QuaterioStrings.GetString("VideoQualityMedium");
			}
		}
		public static string Menu_Report
		{
			get {
				return QuaterioStrings.GetString("Menu_Report");
			}
		}
		/// <summary>
		/// Report and Menu_Report use separate keys, so each can have its own wording in the
		/// resources.
		/// </summary>
		public static string Report
		{
			get {
				return QuaterioStrings.GetString("Report");
			}
		}
		/// <summary>
		/// Send and Details are generic captions. Changing their resource text affects every screen
		/// that reads them.
		/// </summary>
		public static string Send
		{
			get {
				return QuaterioStrings.GetString("Send");
			}
		}
		public static string Details
		{
			get {
				return QuaterioStrings.GetString("Details");
			}
		}
		/// <summary>
		/// The lookup returns whatever the current language resources hold under this key, the same
		/// as every other property in the class.
		/// </summary>
		public static string ContactEmail
		{
			get {
				return QuaterioStrings.GetString("ContactEmail");
			}
		}
		/// <summary>
		/// ContactName comes from the same lookup as ContactEmail. Each language resource can
		/// therefore hold its own value under this key.
		/// </summary>
		public static string ContactName
		{
			get {
				return QuaterioStrings.GetString("ContactName");
			}
		}
		/// <summary>
		/// Report_Sent and Report_Failed are plain messages. Whatever decides which one to show
		/// lives outside this class.
		/// </summary>
		public static string Report_Sent
		{
			get {
				return QuaterioStrings.GetString("Report_Sent");
			}
		}
		public static string Report_Failed
		{
			get {
				return QuaterioStrings.GetString("Report_Failed");
			}
		}
		/// <summary>
		/// Like every getter in the class, this one returns the lookup result for its key without
		/// changing it.
		/// </summary>
		public static string DialogueIncomplete
		{
			get {
				return QuaterioStrings.GetString("DialogueIncomplete");
			}
		}
	}
}
