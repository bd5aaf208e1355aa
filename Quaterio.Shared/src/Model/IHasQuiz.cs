namespace Quaterio.Shared.Model
{
    /// <summary>What the comprehension quiz page needs to fetch a quiz.</summary>
    public interface IHasQuiz
    {
        int Ordinal { get; }
        int QuizKey { get; }
        string QuizId { get; }
        bool IsVideo { get; }
    }
}
