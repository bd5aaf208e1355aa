/*
 * Drives the booted app from outside its screens: opening custom-scheme links, repeating a
 * pronunciation check, and leaving and coming back while a dialogue plays. Every test gets its
 * host from BootedApp.OnMainScreen in the constructor, which xUnit runs once per test, so each
 * test begins on the main screen. The collection attribute hands every test the same
 * LessonServerFixture.
 */
using System.Threading.Tasks;
using Android.Host;
using Quaterio.Droid.Activities;
using Quaterio.Shared.Strings;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>What a phone user does besides tapping, in the booted app: leaving it and coming back,
    /// and opening its links from outside.</summary>
    [Collection(LessonServerCollection.Name)]
    public class PhoneActionsTests
    {
        private readonly AndroidHost host;

        public PhoneActionsTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
        }

        [Fact]
        public void AVocabularyLinkFromOutsideOpensTheVocabularyPageOnItsWord()
        {
            // The link names a word after the scheme, and the pager is then expected to hold
            // exactly one item, that word.
            host.Open("quaterio-vocabulary://latte");

            Assert.IsType<VocabularyActivity>(host.CurrentActivity);
            Assert.Equal(new[] { "latte" }, host.ItemTexts("pager"));
        }

        [Fact]
        public void ALinkToAnUnknownDialogueOpensAPageWhoseBrowserAndReportEntriesDoNotFail()
        {
            // OpenLesson gets the activity type it should reach and the action that opens it;
            // dialogue-99 is the dialogue this test treats as unknown.
            host.OpenLesson(typeof(DialogueActivity), () => host.Open("quaterio-dialogue://quaterio.example/1301/dialogue-99"));

            host.ChooseMenu("action_OpenInBrowser");
            host.ChooseMenu("action_Report");
            // Button 1 of the report dialog is expected to send the report, and the Report_Sent
            // toast is the proof that the entry ran through.
            host.PressDialogButton(1);

            Assert.Contains("> toast: " + QuaterioStrings.Report_Sent, host.ScreenText());
        }

        [Fact]
        public void PronouncingAWordAgainStillEndsTheFirstCheck()
        {
            host.Open("quaterio-vocabulary://latte");
            Task check = null;
            // Started as the Pronounce entry starts it, on the app's main thread, to watch its end.
            host.WaitFor(() => (check = ((VocabularyActivity)host.CurrentActivity).VM.VocabulariesVM.SelectedVocabulary.Say()) != null);
            host.Settle();

            host.Say("latte");
            Assert.Contains("-- dialog: Exact match! --", host.ScreenText());
            // After button 2 a second spoken word is checked again, giving a second dialog from
            // the same check.
            host.PressDialogButton(2);
            host.Say("late");
            Assert.Contains("-- dialog: Almost! --", host.ScreenText());
            host.PressDialogButton(1);

            // The task from the first Say() must still complete within 2000 ms after the second
            // attempt has been answered.
            Assert.True(host.WaitFor(() => check.IsCompleted, 2000));
        }

        [Fact]
        public void AFreeUserComingBackToAPlayingDialogueIsAskedToUpgradeForBackgroundPlayback()
        {
            // Playback is started so that Leave and Return send the app to the background and back
            // while the dialogue plays.
            host.OpenLesson(typeof(DialogueActivity), () => host.Open("quaterio-dialogue://quaterio.example/1301/dialogue-11"));
            host.Tap("player_playpause_single");

            host.Leave();
            host.Return();

            Assert.Contains(QuaterioStrings.DoYouWantToEnablePlaybackInTheBackgroundContent, host.ScreenText());
            // Button 1 of the upgrade question is expected to lead to PurchaseActivity.
            host.PressDialogButton(1);
            Assert.IsType<PurchaseActivity>(host.CurrentActivity);
        }
    }
}
