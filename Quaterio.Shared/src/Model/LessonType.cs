/*
 * Marks whether a recent Lesson came from a dialogue or video.
 */
namespace Quaterio.Shared.Model
{
    public enum LessonType
    {
        Dialogue,
        Video
    }
}
