using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Quaterio.Shared.Services;
using Xunit;

namespace Quaterio.Tests
{
    /// <summary>The quiz script parser, fed through GetComprehensionQuiz by an in-memory HTTP handler.</summary>
    public class QuizScriptTests
    {
        static QuizScriptTests()
        {
            Environment.SetEnvironmentVariable("QUATERIO_DATA", Path.Combine(Path.GetTempPath(), "quaterio-tests-" + Guid.NewGuid()));
        }

        private class Online : IInternetConnectionService
        {
            public bool HasInternetAccess => true;
            public bool CheckInternetAccess() => true;
        }

        private class Script : HttpMessageHandler
        {
            private readonly string body;
            public Script(string body) { this.body = body; }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
                Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body) });
        }

        private static Task<Shared.Model.ComprehensionQuiz> Parse(string script)
        {
            var api = new QuaterioApiService(new Online());
            typeof(QuaterioApiService).GetField("client", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(api, new HttpClient(new Script(script)));
            return api.GetComprehensionQuiz(1, 5, force: true);
        }

        [Theory]
        [InlineData("answers[0] = 1;", new[] { 1 })]
        [InlineData("answers[0] = [0,2];", new[] { 0, 2 })]
        [InlineData("answers[0] = choices[0][3];", new[] { 3 })]
        public async Task ReadsQuestionChoicesAndAnswers(string answerLine, int[] answers)
        {
            var quiz = await Parse("questions[0] = \"Where is \\\"it\\\"?\";\nchoices[0][0] = \"Here\";\nchoices[0][1] = \"There\";\n" + answerLine);

            var question = Assert.Single(quiz.Questions);
            Assert.Equal("Where is \"it\"?", question.Text);
            Assert.Equal(new[] { "Here", "There" }, question.Choices.Select(c => c.Text));
            Assert.Equal(new[] { 0, 1 }, question.Choices.Select(c => c.Index));
            Assert.Equal(answers, question.Answers);
            Assert.Equal(5, quiz.Ordinal);
        }

        [Fact]
        public async Task EmptyScriptGivesNoQuestions()
        {
            Assert.Empty((await Parse("")).Questions);
        }
    }
}
