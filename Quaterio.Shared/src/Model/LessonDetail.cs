/*
 * A lesson's listing fields plus its audio address; ToDialogue keeps the listing fields and drops
 * AudioUrl.
 */
namespace Quaterio.Shared.Model
{
    public class LessonDetail
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public int Ordinal { get; set; }
        public string CoverUrl { get; set; }
        public string Description { get; set; }
        public string Difficulty { get; set; }
        public int Key { get; set; }
        public string AudioUrl { get; set; }

        /// <summary>
        /// The new Dialogue's quiz key is this Key, since Dialogue.QuizKey returns Key.
        /// </summary>
        public Dialogue ToDialogue()
        {
            return new Dialogue
            {
                Title = Title,
                Url = Url,
                Ordinal = Ordinal,
                CoverUrl = CoverUrl,
                Description = Description,
                Difficulty = Difficulty,
                Key = Key
            };
        }
    }
}
