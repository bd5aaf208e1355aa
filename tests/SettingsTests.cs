/*
 * Exercises the Settings page: switching the source language, deleting offline content and setting
 * reminder days. These change state for the whole app, so each test undoes what it changed. The
 * language test restores index 0 in a finally block, and the reminder test unticks the days it
 * ticked. BootedApp.OnMainScreen is also called mid-test to get back to the main screen between
 * pages.
 */
using System.Linq;
using Android.Host;
using Android.Widget;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The Settings page of the booted app (the shared booted host), from the main screen.</summary>
    [Collection(LessonServerCollection.Name)]
    public class SettingsTests
    {
        private readonly AndroidHost host;

        public SettingsTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
        }

        [Fact]
        public void ChoosingMagyarTurnsSettingsTheMainScreenPageTitlesAndADialoguesMenuHungarian()
        {
            host.ChooseMenu("action_settings");
            // Item 1 is Magyar, and the caption is expected to change at once, before Settings is
            // left.
            host.Item("settings_source_language", 1);
            try
            {
                Assert.Equal("Nyelv kiválasztása", host.Find<TextView>("settings_source_language_caption").Text);
                host.Back();
                // Pager titles, the settings menu entry, the More tab's last entry, the search
                // toolbar and a lesson's menu are each checked, to show the language reaches pages
                // beyond Settings.
                Assert.Equal(new[] { "Kiemelt", "Interjúk", "Videók", "Továbbiak", "Legutóbbiak" }, host.ItemTexts("pager"));
                Assert.Contains("action_settings \"Beállítások\"", host.ScreenText());
                host.Item("pager", 3);
                Assert.Equal("Továbbiak...", host.ItemTexts("more_phrasalverbs").Last());
                host.ChooseMenu("action_search");
                Assert.Contains("[toolbar] Toolbar \"Keresés\"", host.ScreenText());
                host.Back();
                host.OpenFirstLesson();
                Assert.Contains("action_Vocabulary \"Szókincs\"", host.ScreenText());
            }
            finally
            {
                // This runs even after a failed assertion, so later tests find language index 0
                // and the English texts their assertions expect.
                BootedApp.OnMainScreen();
                host.ChooseMenu("action_settings");
                host.Item("settings_source_language", 0);
            }
        }

        [Fact]
        public void DeletingOfflineContentAsksThenRemovesADownloadedLessonsAudio()
        {
            host.OpenFirstLesson();
            host.Tap("player_download");
            // The test reads an ImageAlpha below 255 as the lesson's audio being downloaded, and
            // 255 as not downloaded.
            Assert.True(host.WaitFor(() => host.Find<ImageButton>("player_download").ImageAlpha < 255));
            BootedApp.OnMainScreen();

            host.ChooseMenu("action_settings");
            host.Tap("settings_delete_offline_content");
            Assert.Contains("Do you really want to delete all offline content?", host.ScreenText());
            // Button 1 confirms the deletion question.
            host.PressDialogButton(1);
            BootedApp.OnMainScreen();

            host.OpenFirstLesson();
            Assert.Equal(255, host.Find<ImageButton>("player_download").ImageAlpha);
        }

        [Fact]
        public void UntickingEveryReminderDayLeavesNoAlarm()
        {
            host.ChooseMenu("action_settings");
            host.Tap("settings_reminder");
            // Indexes 0 and 4 are ticked, and the button text then reports them as Monday, Friday
            // at 20:00.
            host.Item("reminder_days", 0, "day_checked");
            host.Item("reminder_days", 4, "day_checked");
            host.Back();
            Assert.Equal("Reminder is set to Monday, Friday 20:00", host.Find<Button>("settings_reminder").Text);

            host.Tap("settings_reminder");
            // Tapping the same two days again unticks them, leaving no day set.
            host.Item("reminder_days", 0, "day_checked");
            host.Item("reminder_days", 4, "day_checked");
            host.Back();

            Assert.Equal("No reminder is set.", host.Find<Button>("settings_reminder").Text);
            // FireAlarm returning false is taken to mean no alarm is scheduled.
            Assert.False(host.FireAlarm());
        }
    }
}
