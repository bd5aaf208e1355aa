/*
 * Runs the two quiz pages in the booted app. The vocabulary quiz of dialogue-12 is reached by link
 * and menu, and the first video lesson's comprehension quiz is reached through the videos tab.
 * Answers are given by picking a sentence and then a word, and results are read from the toast and
 * from markers on each item.
 */
using Android.Host;
using Quaterio.Droid.Activities;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>A dialogue's vocabulary quiz and a video lesson's comprehension quiz, in the booted app.</summary>
    [Collection(LessonServerCollection.Name)]
    public class QuizTests
    {
        private readonly AndroidHost host;

        public QuizTests(LessonServerFixture server)
        {
            host = BootedApp.OnMainScreen();
        }

        [Fact]
        public void AVocabularyQuizAnsweredIsScoredWithRightAndWrongMarks()
        {
            host.OpenLesson(typeof(DialogueActivity), () => host.Open("quaterio-dialogue://quaterio.example/1301/dialogue-12"));
            host.ChooseMenu("action_VocabularyQuiz");

            // Each answer is a sentence pick followed by a word pick. Two pairs are given, and
            // with one of them right the toast reads 1 of 4, since the quiz counts four answers.
            host.Item("vocquiz_sentences", 0);
            host.Item("vocquiz_words", 2);
            host.Item("vocquiz_sentences", 1);
            host.Item("vocquiz_words", 0);
            host.ChooseMenu("actionCheck");

            Assert.Contains("toast: 1 of 4 answers are correct.", host.ScreenText());
            var sentences = host.ItemTexts("vocquiz_sentences");
            // Sentence 0 with word 2 is marked correct, and sentence 1 with word 0 is marked
            // false.
            Assert.Equal("Go straight ahead until you reach the church. | [sentence_correct]", sentences[0]);
            Assert.Equal("Turn left at the landmark. | [sentence_false]", sentences[1]);
        }

        [Fact]
        public void AVideoLessonsMenuOpensItsQuiz()
        {
            // Pager page 2 is the videos tab. Its first list entry opens a group whose first video
            // is the lesson.
            host.Item("pager", 2);
            host.Item("videos_list", 0);
            host.OpenLesson(typeof(VideoActivity), () => host.Item("videogroup_videos", 0));

            host.ChooseMenu("action_ComprehensionQuiz");

            Assert.IsType<ComprehensionQuizActivity>(host.CurrentActivity);
            // Before any answer, the first question's choices appear unticked as [ ].
            Assert.StartsWith("What is Mark doing on Saturday? | [ ] Going hiking", host.ItemTexts("quiz_questions")[0]);
        }
    }
}
