/*
 * A titled lesson group; ToDialogueGroup copies both fields into a new DialogueGroup.
 */
namespace Quaterio.Shared.Model
{
    public class LessonGroup
    {
        public string Title { get; set; }
        public int GroupKey { get; set; }

        public DialogueGroup ToDialogueGroup()
        {
            return new DialogueGroup { Title = Title, GroupKey = GroupKey };
        }
    }
}
