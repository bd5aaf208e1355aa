/*
 * Tests the comprehension quiz script parser end to end. A QuaterioApiService with a connection
 * stub requests quiz 12, 12 with force set, and the collection's lesson server fixture supplies
 * the script. The assertions cover question texts, choice texts with zero-based indexes, a quoted
 * semicolon, and all three answer forms.
 */
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Services;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The quiz script parser, fed through GetComprehensionQuiz by the lesson server replacement.</summary>
    [Collection(LessonServerCollection.Name)]
    public class QuizScriptTests
    {
        /// <summary>
        /// Both members report access, so the service always sees the device as online.
        /// </summary>
        private class Online : IInternetConnectionService
        {
            public bool HasInternetAccess => true;
            public bool CheckInternetAccess() => true;
        }

        public QuizScriptTests(LessonServerFixture server)
        {
        }

        [Fact]
        public async Task ReadsQuestionsChoicesAndEachFormOfAnswers()
        {
            var quiz = await new QuaterioApiService(new Online()).GetComprehensionQuiz(12, 12, force: true);

            Assert.Equal(new[] { "What is Tom looking for?", "Which places does Maria mention?", "How far is the museum on foot?" },
                quiz.Questions.Select(q => q.Text));
            Assert.Equal(new[] { "The church", "The bridge", "The park" }, quiz.Questions[1].Choices.Select(c => c.Text));
            Assert.Equal(new[] { 0, 1, 2 }, quiz.Questions[1].Choices.Select(c => c.Index));
            // A semicolon inside quoted text does not end the statement.
            Assert.Equal(new[] { "Two minutes; it is next door", "An hour", "About ten minutes" }, quiz.Questions[2].Choices.Select(c => c.Text));
            // answers[n] = 1; answers[n] = [0,2]; answers[n] = choices[n][2];
            Assert.Equal(new[] { new[] { 1 }, new[] { 0, 2 }, new[] { 2 } }, quiz.Questions.Select(q => q.Answers));
            // The parsed quiz carries ordinal 12, matching the request.
            Assert.Equal(12, quiz.Ordinal);
        }
    }
}
