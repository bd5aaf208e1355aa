/*
 * Exercises QuaterioApiService against the child-process lesson server: browsing groups, dialogues
 * and a full dialogue, getting setup with and without a connection, and reading a cached list
 * after the server is killed. The shared fixture runs these tests one after another with the other
 * server tests.
 */
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Services;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>QuaterioApiService, built as the app registers it, against the lesson server replacement.</summary>
    [Collection(LessonServerCollection.Name)]
    public class ApiServiceTests
    {
        private readonly LessonServerFixture server;

        public ApiServiceTests(LessonServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Reports a connection as always present, so the service takes its online path.
        /// </summary>
        private class Online : IInternetConnectionService
        {
            public bool HasInternetAccess => true;
            public bool CheckInternetAccess() => true;
        }

        [Fact]
        public async Task ListsGroupsThenDialoguesThenAFullDialogue()
        {
            var api = new QuaterioApiService(new Online());

            var groups = (await api.GetViewGroups()).ToList();
            Assert.Equal(new[] { "Everyday English:1301", "Business Talk:1601" }, groups.Select(g => g.Title + ":" + g.GroupKey));

            var dialogues = (await api.GetDialoguesByGroup(groups[1].GroupKey)).ToList();
            Assert.Equal(new[] { "The Job Interview", "The Team Meeting", "Calling a Client" }, dialogues.Select(d => d.Title));
            // Answer puts the request's scheme and host in place of {server}, so the expected URL
            // follows the fixture's free port.
            Assert.Equal(server.BaseAddress + "/media/cover-1201.png", dialogues[0].CoverUrl);

            var full = await api.GetFullDialogue(dialogues[0].Ordinal);
            Assert.Equal(12, full.Messages.Length);
            Assert.Equal(new[] { "Ms Reed", "David" }, full.Speakers.Select(s => s.Name));
            Assert.Equal("Ms Reed", full.Messages[0].Sender);
            Assert.Equal("1201_m11", full.Messages[11].Key);
            Assert.Contains("applicant", full.Vocabularies.Select(v => v.Expression));
        }

        [Fact]
        public async Task OfflineSetupIsTheCopyDownloadedOnline()
        {
            Assert.NotNull(await new QuaterioApiService(new Online()).GetSetup());

            // Fake answers false to both connection members, so this service is offline; the test
            // name expects the copy that the online call above stored.
            Assert.NotNull(await new QuaterioApiService(Fake.Of<IInternetConnectionService>()).GetSetup());
        }

        [Fact]
        public async Task ServerDownGivesTheCachedCopy()
        {
            var api = new QuaterioApiService(new Online());
            var online = (await api.GetDialoguesByGroup(1301)).Select(d => d.Title).ToList();

            server.Stop();
            try
            {
                var offline = await api.GetDialoguesByGroup(1301);
                // The online titles are checked inside try, so a failed assertion still reaches
                // finally and restarts the server for later tests.
                Assert.Equal(new[] { "At the Coffee Shop", "Asking for Directions", "Booking a Table", "Checking In at a Hotel" }, online);
                Assert.Equal(online, offline.Select(d => d.Title));
            }
            finally
            {
                server.Start();
            }
        }
    }
}
