/*
 * Downloads the third lesson of the second group through select mode and checks that its row gains
 * the offline mark.
 */
using Android.Host;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The rows of a group's dialogue list, as the booted app shows them.</summary>
    [Collection(LessonServerCollection.Name)]
    public class GroupRowTests
    {
        private readonly AndroidHost host;

        public GroupRowTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
        }

        [Fact]
        public void ADownloadedLessonShowsTheOfflineMarkOnItsRow()
        {
            host.Item("pager", 1);
            host.Item("interviews_list", 1);
            // The fixture's fresh QUATERIO_DATA folder means the row starts without the mark,
            // unless an earlier test downloaded it.
            Assert.DoesNotContain("[item_offline]", host.ItemTexts("group_dialogues")[2]);
            host.ChooseMenu("nav_select");
            host.Item("group_dialogues", 2);
            host.ChooseMenu("nav_download");
            host.PressDialogButton(1);

            // The mark may appear only after the dialog closes, so the screen is polled for it
            // before the row is checked.
            host.WaitFor(() => host.ScreenText().Contains("[item_offline]"));
            Assert.Contains("[item_offline]", host.ItemTexts("group_dialogues")[2]);
        }
    }
}
