/*
 * Runs the dialogue page of the booted app, opened fresh on the first lesson for each test,
 * through copying a line, looping the audio and sending a problem report that the stub server
 * writes to a temp file.
 */
using System;
using System.IO;
using Android.Host;
using Android.Widget;
using Quaterio.Shared.Strings;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The dialogue page of the booted app: the long-press menu on a line and the audio loop.</summary>
    [Collection(LessonServerCollection.Name)]
    public class DialoguePageTests
    {
        private readonly AndroidHost host;

        public DialoguePageTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
            host.OpenFirstLesson();
        }

        [Fact]
        public void LongPressingALineAndChoosingCopyPutsItOnTheClipboard()
        {
            host.LongTap("messages", 1);
            host.ChooseMenu("action_CopyText");

            Assert.Contains("> clipboard: Good morning! What can I get for you?", host.ScreenText());
            Assert.Contains("> toast: Text copied.", host.ScreenText());
        }

        [Fact]
        public void WithTheLoopOnADialoguePlayedToItsEndPlaysAgain()
        {
            host.ChooseMenu("Audio loop off");
            var seekBar = host.Find<SeekBar>("seekBarSingle");
            host.Tap("player_playpause_single");
            Assert.True(host.WaitFor(() => seekBar.Max > 0));

            // The served audio is ten seconds of silence (80000 samples at 8000 Hz). If progress
            // set to 9000 falls below it within five seconds, playback ran out and began again.
            host.TypeText("seekBarSingle", "9000");
            Assert.True(host.WaitFor(() => seekBar.Progress < 9000, 5000));

            Assert.Contains("[player_playpause_single] ImageButton image ic_pause_circle_fill_24dp", host.ScreenText());
            host.ChooseMenu("Audio loop on");
        }

        [Fact]
        public void AReportFilledInItsLabelledFieldsReachesTheServer()
        {
            var details = "The audio stops " + Guid.NewGuid();
            host.ChooseMenu("action_Report");
            Assert.Equal(QuaterioStrings.Details, host.Find<TextView>("report_details_label").Text);
            host.TypeText("report_details", details);
            host.PressDialogButton(1);

            Assert.Contains("> toast: " + QuaterioStrings.Report_Sent, host.ScreenText());
            // The server appends each report body to quaterio-problemreports.txt in the temp
            // folder and never clears it, so the Guid keeps reports from earlier runs from
            // matching.
            Assert.Contains(details, File.ReadAllText(Path.Combine(Path.GetTempPath(), "quaterio-problemreports.txt")));
        }
    }
}
