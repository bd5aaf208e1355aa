/*
 * Checks how a lesson's video is shown. In the starting state, a tap on the thumbnail plays the
 * mp4 of the chosen quality from the fixture's server; with the native player switch toggled, the
 * page shows a web player address instead. The server's BaseAddress is kept to build the expected
 * addresses. Helpers wrap a change in opening and leaving Settings, open one fixed dialogue and go
 * back twice. The first test puts both settings back at its end.
 */
using Android.Host;
using Quaterio.Droid.Activities;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>A lesson's video in the native player or the web player, as the Settings switch chooses.</summary>
    [Collection(LessonServerCollection.Name)]
    public class VideoPlayerTests
    {
        private readonly AndroidHost host;
        private readonly string server;

        public VideoPlayerTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
            this.server = server.BaseAddress;
        }

        [Fact]
        public void ADialoguePlaysTheStreamOfTheChosenQualityNativelyOnATapAndThePlayerPageWithTheSwitchOff()
        {
            // Quality item 1 is the one expected to give the 540p stream.
            InSettings(() => host.Item("settings_video_quality", 1));
            OpenTheDialogue();
            Assert.Contains("[video_thumbnail] ImageView image", host.ScreenText());
            Assert.DoesNotContain("> video:", host.ScreenText());
            host.Tap("video_thumbnail");
            Assert.Contains("> video: " + server + "/media/video-100012-540p.mp4", host.ScreenText());
            // Once the video is playing, the thumbnail is no longer on screen.
            Assert.DoesNotContain("[video_thumbnail]", host.ScreenText());
            BackToMain();

            // Check toggles the switch from its starting state, which the test reads as turning
            // the native player off.
            InSettings(() => host.Check("settings_native_player"));
            OpenTheDialogue();
            var web = host.ScreenText();
            Assert.Contains("> web: " + server + "/vimeo/100012", web);
            Assert.DoesNotContain("[native_video]", web);
            BackToMain();

            // Toggles the switch back and restores quality 0, so later tests see the starting
            // settings.
            InSettings(() =>
            {
                host.Check("settings_native_player");
                host.Item("settings_video_quality", 0);
            });
        }

        [Fact]
        public void AVideoLessonsHeaderShowsItsSpeakers()
        {
            host.Item("pager", 2);
            host.Item("videos_list", 0);
            host.OpenLesson(typeof(VideoActivity), () => host.Item("videogroup_videos", 0));

            // The first message row is the header: the title, then each speaker's portrait and
            // flag, speaker one before speaker two.
            Assert.Equal("501 - Weekend Plans | [header_portrait_one] image portrait-jess.png | [header_flag_one] image flag-gb.png"
                + " | [header_portrait_two] image portrait-mark.png | [header_flag_two] image flag-ie.png", host.ItemTexts("messages")[0]);
        }

        private void InSettings(System.Action change)
        {
            // The change runs between opening Settings and Back, so callers end on the page they
            // started from.
            host.ChooseMenu("action_settings");
            change();
            host.Back();
        }

        /// <summary>"Asking for Directions", a dialogue with a video, opened from its group.</summary>
        private void OpenTheDialogue()
        {
            // Pager page 1 is the interviews tab, and its first entry opens the group page.
            host.Item("pager", 1);
            host.Item("interviews_list", 0);
            host.OpenLesson(typeof(DialogueActivity), () => host.Item("group_dialogues", 1));
        }

        private void BackToMain()
        {
            host.Back();
            // One Back leaves the lesson page and the other leaves the group page that
            // OpenTheDialogue opened.
            host.Back();
        }
    }
}
