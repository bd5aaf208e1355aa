/*
 * A highlighted dialogue entry with a title, image and description.
 */
namespace Quaterio.Shared.Model
{
    public class HighLightedDialogues
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Description { get; set; }
    }
}
