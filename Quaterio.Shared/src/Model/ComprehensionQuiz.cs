/*
 * The question set of a comprehension quiz, identified by its ordinal.
 */
namespace Quaterio.Shared.Model
{
    public class ComprehensionQuiz
    {
        public int Ordinal { get; set; }
        public Question[] Questions { get; set; }
    }
}
