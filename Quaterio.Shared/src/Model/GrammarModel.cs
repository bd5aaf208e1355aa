/*
 * A grammar topic with its title, description and group name.
 */
namespace Quaterio.Shared.Model
{
    public class GrammarModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
    }
}
