namespace Quaterio.Shared.Model
{
    /// <summary>A fill-the-blank quiz: each sentence has a "___" blank, Answers[i] indexes Words.</summary>
    public class VocabularyQuiz
    {
        public int Ordinal { get; set; }
        public string[] Sentences { get; set; }
        public string[] Words { get; set; }
        public int[] Answers { get; set; }
    }
}
