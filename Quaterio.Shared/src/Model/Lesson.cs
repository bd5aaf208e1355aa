/*
 * Holds dialogues and videos in one shape for the recents list, and converts back to a Dialogue or
 * Video with the same listing fields.
 */
namespace Quaterio.Shared.Model
{
    /// <summary>A recent item; Id is "d{Ordinal}" for a dialogue and "v{Ordinal}" for a video.</summary>
    public class Lesson
    {
        public string Id { get; set; }
        public LessonType Type { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public int Ordinal { get; set; }
        public string CoverUrl { get; set; }
        public string Description { get; set; }
        public string Difficulty { get; set; }
        public int Key { get; set; }

        /// <summary>
        /// Id and Type are not copied; Dialogue.ToLesson derives the Id again from Ordinal.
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

        /// <summary>
        /// Only the listing fields come back; Messages, Speakers, VimeoUrl and QuizId of the new
        /// Video stay null.
        /// </summary>
        public Video ToVideo()
        {
            return new Video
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
