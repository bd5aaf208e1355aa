/*
 * A titled group of videos, identified by its group key.
 */
namespace Quaterio.Shared.Model
{
    public class VideoGroup
    {
        public string Title { get; set; }
        public int GroupKey { get; set; }
    }
}
