/*
 * A video lesson: listing fields plus its lines, speakers, video address and quiz id, used by the
 * quiz page and the recents list.
 */
namespace Quaterio.Shared.Model
{
    public class Video : IHasQuiz
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public int Ordinal { get; set; }
        public string CoverUrl { get; set; }
        public string Description { get; set; }
        public string Difficulty { get; set; }
        public int Key { get; set; }
        public Message[] Messages { get; set; }
        public Speaker[] Speakers { get; set; }
        public string VimeoUrl { get; set; }
        public string QuizId { get; set; }

        /// <summary>
        /// The quiz is looked up by Key, with QuizId set from the data.
        /// </summary>
        public int QuizKey => Key;
        public bool IsVideo => true;

        public Lesson ToLesson()
        {
            // The "v" prefix keeps video ids apart from dialogue ids, e.g. Ordinal 3 gives "v3";
            // Messages, Speakers, VimeoUrl and QuizId are not carried over.
            return new Lesson
            {
                Id = "v" + Ordinal,
                Type = LessonType.Video,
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
