/*
 * Exercises the playlist page. The constructor opens it and picks the first group, because with no
 * saved playlist the page asks for lessons. Lessons are ticked in details_lessons and played from
 * playlist_lessons, and their state is read back from item text prefixes such as [item_playing]
 * and [x]. The first test clears the playlist in a finally block, so the next constructor again
 * finds none saved.
 */
using Android.Host;
using Quaterio.Shared.Strings;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The playlist page of the booted app: lessons picked from a group, played, and restored on the next visit.</summary>
    [Collection(LessonServerCollection.Name)]
    public class PlaylistTests
    {
        private readonly AndroidHost host;

        public PlaylistTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
            // No playlist is saved, so the page asks for lessons from a group.
            host.ChooseMenu("action_playlist");
            host.Item("details_groups", 0);
        }

        [Fact]
        public void APlaylistReopenedIsOnTheLessonLastPlayedAndAPauseStaysPaused()
        {
            // Ticking two lessons and confirming with button 1 builds the playlist, and its second
            // entry is then played.
            host.Item("details_lessons", 0);
            host.Item("details_lessons", 1);
            host.PressDialogButton(1);
            host.Item("playlist_lessons", 1);
            Assert.True(host.WaitFor(() => host.ItemTexts("playlist_lessons")[1].StartsWith("[item_playing]")));
            // Leaving and reopening the page checks restoration: the second entry must again carry
            // the playing marker along with the pause icon.
            host.Back();

            host.ChooseMenu("action_playlist");
            try
            {
                Assert.True(host.WaitFor(() => host.ItemTexts("playlist_lessons")[1].StartsWith("[item_playing]")
                    && host.ScreenText().Contains("ic_pause_circle_fill_24dp")));
                host.Tap("player_playpause_multi");
                host.Settle();
                Assert.Contains("[player_playpause_multi] ImageButton image ic_play_circle_fill_24dp", host.ScreenText());
                Assert.StartsWith("[item_playing]", host.ItemTexts("playlist_lessons")[1]);
            }
            finally
            {
                // This runs even when an assertion fails, which keeps the no-saved-playlist state
                // the constructor relies on.
                host.ChooseMenu("action_ClearPlaylist");
                host.Back();
            }
        }

        [Fact]
        public void AFreeUserTickingAFourthLessonIsOfferedBuyProOrAnAdAndTheAdTicksIt()
        {
            // Indexes 0 to 3 are ticked, and the fourth tick, index 3, is the one expected to
            // raise the CannotSelectMore dialog.
            for (var i = 0; i < 4; i++)
                host.Item("details_lessons", i);

            Assert.Contains("-- dialog: " + QuaterioStrings.CannotSelectMore + " --", host.ScreenText());
            // Button 2 takes the ad, after which the fourth item is expected to show the [x] tick.
            host.PressDialogButton(2);
            Assert.True(host.WaitFor(() => host.ItemTexts("details_lessons")[3].StartsWith("[x]")));
            host.Back();
        }
    }
}
