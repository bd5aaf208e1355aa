/*
 * A titled group of dialogues, identified by its group key.
 */
namespace Quaterio.Shared.Model
{
    public class DialogueGroup
    {
        public string Title { get; set; }
        public int GroupKey { get; set; }
    }
}
