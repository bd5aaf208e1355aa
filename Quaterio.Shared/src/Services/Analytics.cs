/*
 * Defines the fixed strings used as analytics event names, actions and labels. Each one is a
 * static get-only property that returns a constant string. Events holds the top-level names.
 * Actions and Labels nest one class per event name, so a call pairs them, as DialogueService does
 * with Events.PurchaseOpenedFrom and Actions.PurchaseOpenedFrom.DialogueInterstitial. Most values
 * are built with nameof, so the string sent always equals the member's name.
 */
namespace Quaterio.Shared.Services
{
    public class Analytics
    {
        public Analytics()
        {
        }

        /// <summary>
        /// These are plain literals, so renaming a property here does not change the string it
        /// returns.
        /// </summary>
        public class Events
        {
            public static string Playlist => "Playlist";
            public static string PlaylistAddItems => "PlaylistAddItems";
            public static string PurchaseAcknowledge => "PurchaseAcknowledge";
            public static string Store => "Store";
            public static string PrivacyPolicy => "PrivacyPolicy";
            public static string PurchaseOpenedFrom => "PurchaseOpenedFrom";
            public static string Report => "Report";
            public static string LaunchUrl => "LaunchUrl";
        }

        /// <summary>
        /// Each nested class is named after the event it goes with, so Events.X is paired with
        /// Actions.X.Y.
        /// </summary>
        public class Actions
        {
            public class Playlist
            {
                /// <summary>
                /// Started, LessonItemsAdded and Cleared are literals, while ItemClicked uses
                /// nameof. All four still return exactly their property name.
                /// </summary>
                public static string Started => "Started";
                public static string LessonItemsAdded => "LessonItemsAdded";
                public static string Cleared => "Cleared";
                /// <summary>
                /// nameof(ItemClicked) returns "ItemClicked", so renaming this member also changes
                /// the value that gets sent.
                /// </summary>
                public static string ItemClicked => nameof(ItemClicked);
            }
            
            public class PlaylistAddItems
            {
                public static string MaxSelectableLessonsReached => nameof(MaxSelectableLessonsReached);
                public static string AfterMaxSelectableLessonsReached => nameof(AfterMaxSelectableLessonsReached);
            }
            
            /// <summary>
            /// Result has no matching entry in Events, so it is not tied to a single event name.
            /// </summary>
            public class Result
            {
                public static string Succeeded => nameof(Succeeded);
                public static string Failed => nameof(Failed);
            }

            public class Store
            {
                public static string Windows => nameof(Windows);
                public static string GooglePlay => nameof(GooglePlay);
                public static string Peltador => nameof(Peltador);
            }

            public class PrivacyPolicy
            {
                public static string Acknowledged => nameof(Acknowledged);
                public static string Dismissed => nameof(Dismissed);
                public static string Shown => nameof(Shown);
            }

            public class PurchaseOpenedFrom
            {
                public static string MainToolbar => nameof(MainToolbar);
                public static string SettingsButton => nameof(SettingsButton);
                public static string SpeechRecognizer => nameof(SpeechRecognizer);
                public static string Search => nameof(Search);
                public static string About => nameof(About);
                public static string PlayerTutorial => nameof(PlayerTutorial);
                public static string PlayerAfterResumed => nameof(PlayerAfterResumed);
                public static string LessonInterstitial => nameof(LessonInterstitial);
                public static string PlaylistMaxItemsReached => nameof(PlaylistMaxItemsReached);
                public static string DialogueInterstitial => nameof(DialogueInterstitial);
            }

            /// <summary>
            /// Report.Failed and Result.Failed both return "Failed", so the value alone does not
            /// show which group it came from.
            /// </summary>
            public class Report
            {
                public static string Opened => nameof(Opened);
                public static string Sent => nameof(Sent);
                public static string Failed => nameof(Failed);
            }

        }

        /// <summary>
        /// Labels add a third level of detail below an event and its action, grouped by event name
        /// like Actions.
        /// </summary>
        public class Labels
        {
            public class Playlist
            {
                public static string Saved => nameof(Saved);
                public static string Empty => nameof(Empty);
            }
            public class PlaylistAddItems   
            {
                public static string Purchase => nameof(Purchase);
                public static string WatchAd => nameof(WatchAd);
                public static string Cancel => nameof(Cancel);
            }

            public class Report
            {
                public static string Lesson => nameof(Lesson);
            }
        }
    }
}
