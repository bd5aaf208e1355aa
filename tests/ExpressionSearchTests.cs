using Android.Host;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>
    /// A search typed on the vocabularies and phrasal verbs lists (More tab, "More...") shows the
    /// matches of the search endpoints, here words of the explanations that no first-letter list holds.
    /// </summary>
    [Collection(LessonServerCollection.Name)]
    public class ExpressionSearchTests
    {
        private readonly AndroidHost host;

        public ExpressionSearchTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
            host.Item("pager", 3);
        }

        [Fact]
        public void SearchingVocabulariesShowsTheMatchesAtOnce()
        {
            host.Item("more_vocabularies", host.ItemTexts("more_vocabularies").Count - 1);
            host.TypeText("action_search", "coffee");

            Assert.Equal(new[] { "latte", "decaf" }, host.ItemTexts("main_recyclerView"));
        }

        [Fact]
        public void SearchingPhrasalVerbsShowsTheMatchesAtOnce()
        {
            host.Item("more_phrasalverbs", host.ItemTexts("more_phrasalverbs").Count - 1);
            host.TypeText("action_search", "chance");

            Assert.Equal(new[] { "come across", "run into" }, host.ItemTexts("recyclerView"));
        }
    }
}
