/*
 * A dialogue lesson as listed; through IHasQuiz it gives the quiz page what it needs, and ToLesson
 * turns it into the shared shape used for recents.
 */
namespace Quaterio.Shared.Model
{
    public class Dialogue : IHasQuiz
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public int Ordinal { get; set; }
        public string CoverUrl { get; set; }
        public string Description { get; set; }
        public string Difficulty { get; set; }
        public int Key { get; set; }

        /// <summary>
        /// The quiz is found by Key alone: a dialogue has no quiz id and is never a video.
        /// </summary>
        public int QuizKey => Key;
        public string QuizId => null;
        public bool IsVideo => false;

        public Lesson ToLesson()
        {
            // The "d" prefix keeps dialogue ids apart from video ids, which start with "v"; e.g.
            // Ordinal 7 gives "d7".
            return new Lesson
            {
                Id = "d" + Ordinal,
                Type = LessonType.Dialogue,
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
