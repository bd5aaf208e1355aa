/*
 * The full content of one dialogue: its messages, speakers and vocabulary with its fill-the-blank
 * quiz, plus image, audio and video addresses.
 */
namespace Quaterio.Shared.Model
{
    public class DialogueDetails
    {
        public int Ordinal { get; set; }
        public Message[] Messages { get; set; }
        public Speaker[] Speakers { get; set; }
        public Vocabulary[] Vocabularies { get; set; }
        public VocabularyQuiz VocabularyQuiz { get; set; }
        public string MainImageUrl { get; set; }
        public string AudioUrl { get; set; }
        public string VimeoUrl { get; set; }
    }
}
