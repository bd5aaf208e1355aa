using System;
using System.Linq;
using Android.Host;
using Android.Widget;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Droid.Activities;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Xunit;

// The booted app and the view model tests share SimpleIoc.Default, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quaterio.Tests
{
    /// <summary>
    /// The booted app against the lesson server replacement, each test starting on the main screen.
    /// </summary>
    [Collection(LessonServerCollection.Name)]
    public class MainScreenTests
    {
        private readonly AndroidHost host;

        public MainScreenTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
        }

        [Fact]
        public void StartReachesTheMainScreenWithTheGroups()
        {
            Assert.Equal(new[] { typeof(MainActivity) }, host.Activities.Select(a => a.GetType()));
            Assert.Equal(new[] { "Highlight", "Interviews", "Videos", "More", "Recent" }, host.ItemTexts("pager"));
            host.Item("pager", 1);
            Assert.Equal(new[] { "Everyday English", "Business Talk" }, host.ItemTexts("interviews_list"));
        }

        [Fact]
        public void TappingAGroupOpensItsDialogues()
        {
            host.Item("pager", 1);
            host.Item("interviews_list", 1);

            Assert.IsType<ViewGroupActivity>(host.CurrentActivity);
            Assert.Equal(new[] { "The Job Interview", "The Team Meeting", "Calling a Client" }, host.ItemTexts("group_dialogues").Select(Title));
        }

        [Fact]
        public void RecentTabListsALessonAfterItWasOpened()
        {
            host.Item("pager", 1);
            host.Item("interviews_list", 0);
            host.OpenLesson(typeof(DialogueActivity), () => host.Item("group_dialogues", 2));
            Assert.IsType<DialogueActivity>(host.CurrentActivity);
            host.Back();
            host.Back();

            host.Item("pager", 4);
            Assert.Contains("Booking a Table", host.ItemTexts("RecentList").First());
        }

        [Fact]
        public void HighlightShowsItsDialogues()
        {
            Assert.Equal("Getting Down to Business", host.Find<TextView>("highlight_title").Text);
            Assert.Equal("New business lessons: The Job Interview and The Team Meeting.", host.Find<TextView>("highlight_description").Text);
            Assert.Equal(new[] { "The Job Interview", "The Team Meeting" }, host.ItemTexts("HighGoodList").Skip(1).Take(2).Select(Title));
        }

        [Fact]
        public void FreeUserGetsTheAdOfferOnTheThirdOpenAndDismissingItOpensNothing()
        {
            host.Item("pager", 1);
            host.Item("interviews_list", 0);
            MeetTheOffer("group_dialogues");
            OpenUntilTheOffer("group_dialogues", typeof(DialogueActivity));

            // Dismissed, it opens nothing and the next open asks again; Buy Pro opens the purchase page instead of the lesson.
            host.Back();
            Assert.IsType<ViewGroupActivity>(host.CurrentActivity);
            host.Item("group_dialogues", 0);
            host.PressDialogButton(2);
            Assert.IsType<PurchaseActivity>(host.CurrentActivity);
            host.Back();

            OpenUntilTheOffer("group_dialogues", typeof(DialogueActivity));
            WatchTheAd(typeof(DialogueActivity));
        }

        [Fact]
        public void AVideoFromTheVideosTabMeetsTheAdOfferOnTheThirdOpen()
        {
            host.Item("pager", 2);
            host.Item("videos_list", 0);
            MeetTheOffer("videogroup_videos");
            OpenUntilTheOffer("videogroup_videos", typeof(VideoActivity));
            WatchTheAd(typeof(VideoActivity));
        }

        [Fact]
        public void AFreeUsersSearchShowsItsResultsAndTheProPopupWhoseBuyOpensThePurchasePage()
        {
            host.ChooseMenu("action_search");
            host.TypeText("action_search", "coffee");

            var screen = host.ScreenText();
            Assert.Contains("    #0 [item_cover] image cover-11.png | At the Coffee Shop |", screen);
            Assert.Contains(QuaterioStrings.ProFeatureMessage, screen);
            host.PressDialogButton(1);
            Assert.IsType<PurchaseActivity>(host.CurrentActivity);
        }

        [Fact]
        public void TranslatingALineShowsItInTheChosenLanguage()
        {
            host.ChooseMenu("action_settings");
            host.Item("settings_target_language", 0);
            host.Back();
            host.OpenFirstLesson();

            host.Item("messages", 1, "translateItemJapaneseTranslate");

            Assert.EndsWith("| jó reggelt! What can I get for te?", host.ItemTexts("messages")[1]);
        }

        [Fact]
        public void AGrammarTopicsTranslateEntryTranslatesItsDescription()
        {
            host.ChooseMenu("action_settings");
            host.Item("settings_target_language", 0);
            host.Back();
            host.Item("pager", 3);
            host.Tap("more_grammar");
            host.Item("Recents", 1);

            host.ChooseMenu("Translate");

            Assert.True(host.WaitFor(() => host.Find<TextView>("grammar_translated").Text?.StartsWith("Adjectives are words that describe nouns és pronouns") == true));
        }

        [Fact]
        public void AboutShowsTheVersionAndTheDescriptionFormattedWithItsLink()
        {
            host.ChooseMenu("action_about");

            Assert.Equal("Quaterio v1.0", host.Find<TextView>("about_version").Text);
            Assert.StartsWith("Quaterio helps you learn English", host.Find<TextView>("AboutDescription").Text);
            Assert.EndsWith("quizzes.\nNew lessons every week: http://quaterio.example", host.Find<TextView>("AboutDescription").Text);
            Assert.Contains("links: 0=http://quaterio.example", host.ScreenText());
        }

        /// <summary>The title of a dialogue row, after its cover.</summary>
        private static string Title(string row) => row.Split(" | ")[1];

        /// <summary>
        /// Opens the list's first lesson until the offer comes and meets it with Buy Pro and back, as
        /// BootedApp.OpenLesson does, so that the next two opens are free whatever earlier tests opened.
        /// </summary>
        private void MeetTheOffer(string list)
        {
            for (var i = 0; i < 3; i++)
            {
                host.Item(list, 0);
                if (host.ScreenText().Contains(QuaterioStrings.PleaseDonateDevelopmentByWatchingAds))
                    break;
                host.Back();
            }
            host.PressDialogButton(2);
            host.Back();
        }

        /// <summary>Opens the first lesson of the list: two opens reach the lesson, the third shows the offer.</summary>
        private void OpenUntilTheOffer(string list, Type lesson)
        {
            for (var i = 0; i < 2; i++)
            {
                host.Item(list, 0);
                Assert.IsType(lesson, host.CurrentActivity);
                host.Back();
            }
            host.Item(list, 0);
            Assert.Contains(QuaterioStrings.PleaseDonateDevelopmentByWatchingAds, host.ScreenText());
        }

        /// <summary>
        /// Watch ad on the offer shows an ad and opens the lesson. The seven days without the offer that
        /// it starts are ended again, so the other tests still meet the offer.
        /// </summary>
        private void WatchTheAd(Type lesson)
        {
            var settings = SimpleIoc.Default.GetInstance<ISettingsService>();
            try
            {
                host.PressDialogButton(1);
                Assert.Contains("> ad: interstitial shown", host.ScreenText());
                Assert.IsType(lesson, host.CurrentActivity);
            }
            finally
            {
                settings.Invalidate(settings.SnoozeAdMessageKey).Wait();
            }
        }
    }
}
