/*
 * Checks the translate page end to end. Text is typed into translate_text, target language index 1
 * is chosen, and the translate button is tapped. The exact expected string must then appear in
 * translate_result. The comparison is exact, so spacing and punctuation in the result both count.
 */
using Android.Host;
using Android.Widget;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The translate page of the booted app, opened from the main screen's menu.</summary>
    [Collection(LessonServerCollection.Name)]
    public class TranslatePageTests
    {
        private readonly AndroidHost host;

        public TranslatePageTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
        }

        [Fact]
        public void TranslatingATypedSentenceShowsItInTheChosenLanguage()
        {
            host.ChooseMenu("action_Translate");
            host.TypeText("translate_text", "Good morning, coffee please");
            host.Item("translate_target_language", 1);
            host.Tap("translate_translate");

            Assert.Equal("良い 朝, コーヒー ください", host.Find<TextView>("translate_result").Text);
        }
    }
}
